using System.Windows.Forms;

namespace ESeriesDiscovery
{
    /// <summary>
    /// The text box for a storage array's name.
    /// </summary>
    public class SATextBox : TextBox
    {
    }
}
