using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ArraySdk;
using ESeriesDiscovery;
using Xunit;
using MainForm = ESeriesDiscovery.ESeriesDiscovery;

public class ProgramTests
{
    readonly MainForm m_main;
    readonly ListView m_list;

    public ProgramTests()
    {
        ArrayNetwork.Load();
        m_main = Ui.Do(() => { MainForm main = new MainForm(); main.Show(); return main; });
        m_list = Ui.Get<ListView>(m_main, "m_detectedSAListView");
        Ui.WaitFor(() => Ui.Get<Button>(m_main, "m_buttonRefresh").Enabled, "the first discovery");
    }

    string[] Rows()
    {
        return Ui.Do(() => m_list.Items.Cast<ListViewItem>().Select(row => string.Join(" ", row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text))).ToArray());
    }

    // Job 1.
    [Fact]
    public void ArraysAreListedSortedByAddressAndRefreshed()
    {
        Assert.Equal(new[] { "127.0.20.1 Array-Two Online", "127.0.100.1 Array-One Online", "192.0.2.30 Array-Three Restrained" }, Rows());
        ArrayNetwork.Arrays[1].Name = "Array-2";
        Ui.Click(m_main, "m_buttonRefresh");
        Ui.WaitFor(() => Rows()[0] == "127.0.20.1 Array-2 Online", "the refreshed list");
        Ui.Do(() => m_main.Close());
    }
}
