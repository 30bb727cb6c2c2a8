// ReSharper disable UnusedMember.Global
// ReSharper disable NotAccessedField.Global


namespace ESeriesDiscovery
{
    /// <summary>
    /// Pairs a storage device with a port result so both travel as one item.
    /// </summary>
    public class DevicePortInfo
    {
        public Ixdalin.StorageSDKs.ESeries.ESeriesDevice esd;
        public Ixdalin.StorageSDKs.ESeries.PortResult portInfo;

        /// <summary>
        /// Stores both arguments as given, with no null check.
        /// </summary>
        public DevicePortInfo(Ixdalin.StorageSDKs.ESeries.ESeriesDevice d, Ixdalin.StorageSDKs.ESeries.PortResult pi)
        {
            esd = d;
            portInfo = pi;
        }
    }
}
