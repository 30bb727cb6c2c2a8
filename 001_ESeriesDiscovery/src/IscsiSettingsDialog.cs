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
            string[] old = { iscsi.ip, iscsi.subnetMask, iscsi.gatewayip };
            iscsi.ip = ip;
            iscsi.subnetMask = subnetMask;
            iscsi.gatewayip = gateway;
            if (m_info.esd.setIscsiPort(iscsi))
            {
                return true;
            }
            iscsi.ip = old[0];
            iscsi.subnetMask = old[1];
            iscsi.gatewayip = old[2];
            return false;
        }
    }
}
