using System.Collections;
using System.Net;
using System.Windows.Forms;

namespace ESeriesDiscovery
{
    /// <summary>
    /// Sorts list rows by one column read as IP addresses: IPv4 before IPv6, then byte by byte;
    /// text that is no address sorts after the addresses, as text.
    /// </summary>
    public class IpAddressComparer : IComparer
    {
        int m_column;
        SortOrder m_order;

        public IpAddressComparer(int column, SortOrder order)
        {
            m_column = column;
            m_order = order;
        }

        public int Compare(object x, object y)
        {
            string a = ((ListViewItem)x).SubItems[m_column].Text;
            string b = ((ListViewItem)y).SubItems[m_column].Text;
            IPAddress ipA, ipB;
            bool isA = IPAddress.TryParse(a, out ipA), isB = IPAddress.TryParse(b, out ipB);
            int result;
            if (isA && isB)
            {
                byte[] bytesA = ipA.GetAddressBytes(), bytesB = ipB.GetAddressBytes();
                result = bytesA.Length.CompareTo(bytesB.Length);
                for (int i = 0; result == 0 && i < bytesA.Length; i++)
                {
                    result = bytesA[i].CompareTo(bytesB[i]);
                }
            }
            else
            {
                result = isA != isB ? (isA ? -1 : 1) : string.Compare(a, b);
            }
            return m_order == SortOrder.Descending ? -result : result;
        }
    }

    /// <summary>
    /// Sorts list rows by one column read as text.
    /// </summary>
    public class StringComparer : IComparer
    {
        int m_column;
        SortOrder m_order;

        public StringComparer(int column, SortOrder order)
        {
            m_column = column;
            m_order = order;
        }

        public int Compare(object x, object y)
        {
            int result = string.Compare(((ListViewItem)x).SubItems[m_column].Text, ((ListViewItem)y).SubItems[m_column].Text);
            return m_order == SortOrder.Descending ? -result : result;
        }
    }
}
