/*
 * Shows a device's iSCSI host ports in the shared port dialog, one row per port. It applies a
 * row's new address to the device, and copies it into the port object only once the device accepts
 * it.
 */
using Ixdalin.StorageSDKs.ESeries;

namespace ESeriesDiscovery
{
    /**
     * \brief iSCSI host port configuration dialog
     */
    public class IscsiSettingsDialog : PortSettingsDialog
    {
        public IscsiSettingsDialog(DevicePortInfo info)
            : base(info, "iSCSI Host Ports")
        {
            foreach (ISCSIInterface port in info.portInfo.iscsiPort)
            {
                AddPort(tr("Channel") + " " + port.channel, port.ip, port.subnetMask, port.gatewayip, port);
            }
        }

        protected override bool Apply(object port, string ip, string subnetMask, string gateway)
        {
            ISCSIInterface iscsi = (ISCSIInterface)port;
            // A fresh object carries the new settings, so a refused change leaves the listed
            // port's values as they were.
            if (!m_info.esd.setIscsiPort(new ISCSIInterface { channel = iscsi.channel, ip = ip, subnetMask = subnetMask, gatewayip = gateway }))
            {
                return false;
            }
            iscsi.ip = ip;
            iscsi.subnetMask = subnetMask;
            iscsi.gatewayip = gateway;
            return true;
        }
    }
}
