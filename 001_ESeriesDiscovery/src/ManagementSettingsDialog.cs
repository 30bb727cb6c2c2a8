using Ixdalin.StorageSDKs.ESeries;

namespace ESeriesDiscovery
{
    /**
     * \brief Management port configuration dialog
     */
    public class ManagementSettingsDialog : PortSettingsDialog
    {
        private string m_ip;
        private ManagementInterface m_usedPort;

        /// <summary>
        /// ip is the management address in use; the port that holds it is followed when changed.
        /// </summary>
        public ManagementSettingsDialog(DevicePortInfo info, string ip)
            : base(info, "Management Ports")
        {
            m_ip = ip;
            foreach (ManagementInterface port in info.portInfo.mgmtPort)
            {
                AddPort(port.@alias, port.ip, port.subnetMask, port.gatewayip, port);
                if (port.ip == ip)
                {
                    m_usedPort = port;
                }
            }
        }

        protected override bool Apply(object port, string ip, string subnetMask, string gateway)
        {
            ManagementInterface mgmt = (ManagementInterface)port;
            if (!m_info.esd.setManagementPort(new ManagementInterface { channel = mgmt.channel, ip = ip, subnetMask = subnetMask, gatewayip = gateway }))
            {
                return false;
            }
            mgmt.ip = ip;
            mgmt.subnetMask = subnetMask;
            mgmt.gatewayip = gateway;
            return true;
        }

        /// <summary>
        /// The management address in use when the dialog closes: the new address of the port that
        /// held the address passed in, else that address.
        /// </summary>
        public string UsedIP
        {
            get { return m_usedPort != null ? m_usedPort.ip : m_ip; }
        }
    }
}
