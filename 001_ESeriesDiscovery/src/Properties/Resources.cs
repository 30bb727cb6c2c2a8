using System.Drawing;

namespace ESeriesDiscovery.Properties
{
    /// <summary>
    /// The program's resources. ESeriesDiscovery.ico is a blank placeholder for the missing art.
    /// </summary>
    internal class Resources
    {
        internal static Icon ESeriesDiscovery
        {
            get { return new Icon(typeof(Resources).Assembly.GetManifestResourceStream("ESeriesDiscovery.Properties.ESeriesDiscovery.ico")); }
        }
    }
}
