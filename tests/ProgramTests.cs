/*
 * Drives the discovery main window end to end through the Ui helper. The constructor loads the
 * simulated network, creates and shows the main form on the UI thread, and waits until Refresh is
 * enabled, which the tests take as the end of the first discovery. Rows renders each list row as
 * its cell texts joined by spaces, so assertions compare whole rows. Open selects an array's row,
 * clicks a button, types the password into the connection dialog and returns the dialog that opens
 * next. Private controls and fields are reached by name through reflection, and clicks are posted
 * so that modal dialogs do not block the test thread.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Ixdalin.StorageSDKs.ESeries;
using System.Linq;
using System.Windows.Forms;
using ArraySdk;
using ESeriesDiscovery;
using Xunit;
using MainForm = ESeriesDiscovery.ESeriesDiscovery;

public class ProgramTests : IDisposable
{
    readonly MainForm m_main;
    readonly ListView m_list;

    public ProgramTests()
    {
        ArrayNetwork.Load();
        // The form is created on the UI thread because a control belongs to the thread that made
        // it, and every later access goes through Ui.Do.
        m_main = Ui.Do(() => { MainForm main = new MainForm(); main.Show(); return main; });
        m_list = Ui.Get<ListView>(m_main, "m_detectedSAListView");
        Ui.WaitFor(() => Ui.Get<Button>(m_main, "m_buttonRefresh").Enabled, "the first discovery");
    }

    string[] Rows()
    {
        // Reads the items on the UI thread and joins each row's cells, so a row reads as address,
        // name and state.
        return Ui.Do(() => m_list.Items.Cast<ListViewItem>().Select(row => string.Join(" ", row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text))).ToArray());
    }

    // Job 1.
    [Fact]
    public void ArraysAreListedSortedByAddressAndRefreshed()
    {
        // Addresses are ordered by number, not by text: the 20 octet sorts before the 100 octet,
        // whereas a string comparison would reverse them.
        Assert.Equal(new[] { "127.0.20.1 Array-Two Online", "127.0.100.1 Array-One Online", "192.0.2.30 Array-Three Restrained" }, Rows());
        // Arrays[1] is Array-Two, the first row; the list order differs from the network's order.
        ArrayNetwork.Arrays[1].Name = "Array-2";
        Ui.Click(m_main, "m_buttonRefresh");
        // The refresh runs in the background, so the new name is polled for.
        Ui.WaitFor(() => Rows()[0] == "127.0.20.1 Array-2 Online", "the refreshed list");
    }

    public void Dispose()
    {
        // Disposing on the UI thread closes the main form after each test.
        Ui.Do(() => m_main.Dispose());
    }

    void Select(string name)
    {
        // Picks the first row whose name cell matches; First throws if no row does.
        Ui.Do(() => m_list.Items.Cast<ListViewItem>().First(row => row.SubItems[1].Text == name).Selected = true);
    }

    static void Type(Form form, string box, string text)
    {
        Ui.Do(() => Ui.Get<TextBox>(form, box).Text = text);
    }

    /// <summary>Opens the dialog behind the button for that array, connecting with the password.</summary>
    T Open<T>(string name, string button, string password) where T : Form
    {
        // After OK, Window polls until a visible form of type T is open.
        Select(name);
        Ui.Click(m_main, button);
        ConnectionDialog connection = Ui.Window<ConnectionDialog>();
        Type(connection, "m_textboxPassword", password);
        Ui.Click(connection, "m_buttonOK");
        return Ui.Window<T>();
    }

    static void Closed(Form form)
    {
        // Closing is polled for, because the click was only posted.
        Ui.WaitFor(() => !form.Visible, form.Name + " closed");
    }

    void ClickColumn(int column)
    {
        // Calls the private column-click handler directly with the event arguments a header click
        // would bring.
        Ui.Do(() => typeof(MainForm).GetMethod("m_detectedSAListView_ColumnClick", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(m_main, new object[] { m_list, new ColumnClickEventArgs(column) }));
    }

    // Job 2; the arrays behind the rows move with them.
    [Fact]
    public void ColumnClickSortsAndReverses()
    {
        // A click on a new column orders it descending, and a second click on the same column
        // reverses it; addresses compare by number here as well.
        ClickColumn(1);
        Assert.Equal(new[] { "Array-Two", "Array-Three", "Array-One" }, Rows().Select(row => row.Split(' ')[1]));
        ClickColumn(1);
        Assert.Equal(new[] { "Array-One", "Array-Three", "Array-Two" }, Rows().Select(row => row.Split(' ')[1]));
        ClickColumn(0);
        Assert.Equal(new[] { "192.0.2.30", "127.0.100.1", "127.0.20.1" }, Rows().Select(row => row.Split(' ')[0]));
        ClickColumn(0);
        Assert.Equal(new[] { "127.0.20.1", "127.0.100.1", "192.0.2.30" }, Rows().Select(row => row.Split(' ')[0]));
        ClickColumn(1);
        // The m_detectedSA list must follow the rows' order, so a row's index still picks the
        // matching array.
        List<DiscoveredStorage> arrays = Ui.Get<List<DiscoveredStorage>>(m_main, "m_detectedSA");
        Assert.Equal(Rows().Select(row => row.Split(' ')[1]), arrays.Select(array => array.userlabel));
    }

    // Job 3.
    [Fact]
    public void WrongPasswordIsRefusedAndTheConnectionIsKept()
    {
        Select("Array-One");
        Ui.Click(m_main, "m_buttonRename");
        ConnectionDialog connection = Ui.Window<ConnectionDialog>();
        Type(connection, "m_textboxPassword", "wrong");
        Ui.Click(connection, "m_buttonOK");
        // The refusal appears as a message box, and the dialog stays open with OK enabled again
        // for another try.
        Assert.Equal("The configuration password is wrong.", Ui.CloseMessageBox());
        Ui.WaitFor(() => Ui.Get<Button>(connection, "m_buttonOK").Enabled, "another try");
        Type(connection, "m_textboxPassword", "alpha");
        Ui.Click(connection, "m_buttonOK");
        RenameDialog rename = Ui.Window<RenameDialog>();
        Ui.Click(rename, "m_buttonCancel");
        Closed(rename);
        Ui.Click(m_main, "m_buttonPassword");
        PasswordDialog password = Ui.Window<PasswordDialog>();
        // The Password button opened its dialog without asking for the password again, because the
        // connection made for the rename is kept.
        Assert.False(Ui.Do(() => connection.Visible));
        Ui.Click(password, "m_buttonCancel");
        Closed(password);
    }

    static void SetPort(PortSettingsDialog dialog, int row, string ip)
    {
        Ui.Do(() => Ui.Get<ListView>(dialog, "m_listViewPorts").Items[row].Selected = true);
        Type(dialog, "m_textboxAddress", ip);
        Ui.Click(dialog, "m_buttonApply");
    }

    static void WaitForPort(PortSettingsDialog dialog, int row, string ip)
    {
        // Waits both for the address cell to change and for Close to be enabled again, that is,
        // until the apply has finished.
        Ui.WaitFor(() => Ui.Get<ListView>(dialog, "m_listViewPorts").Items[row].SubItems[1].Text == ip && Ui.Get<Button>(dialog, "m_buttonClose").Enabled, "the changed port");
    }

    // Job 4: Array-Three, reached over IPv6, comes Online on this network; Array-Two, reached over
    // IPv4 only, goes Offline off it.
    [Fact]
    public void ManagementAddressChangeUpdatesAndRechecksTheRow()
    {
        ManagementSettingsDialog dialog = Open<ManagementSettingsDialog>("Array-Three", "m_buttonMgmt", "charlie");
        SetPort(dialog, 0, "127.0.30");
        // An address with only three parts is refused with a message that mentions IPv4.
        Assert.Contains("IPv4 address", Ui.CloseMessageBox());
        SetPort(dialog, 0, "127.0.30.1");
        WaitForPort(dialog, 0, "127.0.30.1");
        Ui.Click(dialog, "m_buttonClose");
        // After the dialog closes, the row takes the new address and its state is checked again at
        // that address.
        Ui.WaitFor(() => Rows().Contains("127.0.30.1 Array-Three Online"), "Array-Three online");

        dialog = Open<ManagementSettingsDialog>("Array-Two", "m_buttonMgmt", "bravo");
        SetPort(dialog, 0, "192.0.2.21");
        WaitForPort(dialog, 0, "192.0.2.21");
        Ui.Click(dialog, "m_buttonClose");
        Ui.WaitFor(() => Rows().Contains("192.0.2.21 Array-Two Offline"), "Array-Two offline");
    }

    // Job 5.
    [Fact]
    public void IscsiPortChangeReachesTheArray()
    {
        IscsiSettingsDialog dialog = Open<IscsiSettingsDialog>("Array-One", "m_buttonIscsi", "alpha");
        SetPort(dialog, 1, "127.0.101.22");
        WaitForPort(dialog, 1, "127.0.101.22");
        Ui.Click(dialog, "m_buttonClose");
        Closed(dialog);
        // Arrays[0] is Array-One, and iSCSI ports are counted from 0.
        Assert.Equal("127.0.101.22", ArrayNetwork.Arrays[0].IscsiPorts[1].Ip);
    }

    // Job 6.
    [Fact]
    public void RenameRefusesAnEmptyNameThenRenames()
    {
        RenameDialog dialog = Open<RenameDialog>("Array-One", "m_buttonRename", "alpha");
        // An empty name is refused before anything reaches the array.
        Type(dialog, "m_textboxName", "");
        Ui.Click(dialog, "m_buttonOK");
        Assert.Equal("The name of a disk array must not be empty.", Ui.CloseMessageBox());
        Ui.WaitFor(() => Ui.Get<Button>(dialog, "m_buttonOK").Enabled, "another try");
        Type(dialog, "m_textboxName", "Renamed");
        Ui.Click(dialog, "m_buttonOK");
        Closed(dialog);
        // The new name shows in the list and on the simulated array.
        Assert.Contains("127.0.100.1 Renamed Online", Rows());
        Assert.Equal("Renamed", ArrayNetwork.Arrays[0].Name);
    }

    // Job 7.
    [Fact]
    public void PasswordChangeNeedsTheCurrentPassword()
    {
        PasswordDialog dialog = Open<PasswordDialog>("Array-One", "m_buttonPassword", "alpha");
        Type(dialog, "m_textboxPasswordCurrent", "wrong");
        Type(dialog, "m_textboxPassword", "new");
        Type(dialog, "m_textBoxPasswordConfirm", "new");
        Ui.Click(dialog, "m_buttonOK");
        // With a wrong current password the change is refused and the dialog stays open for
        // another try.
        Assert.Equal("The current password is wrong.", Ui.CloseMessageBox());
        Ui.WaitFor(() => Ui.Get<Button>(dialog, "m_buttonOK").Enabled, "another try");
        Type(dialog, "m_textboxPasswordCurrent", "alpha");
        Ui.Click(dialog, "m_buttonOK");
        Closed(dialog);
        Assert.Equal("new", ArrayNetwork.Arrays[0].Password);
    }

    // Job 8: the self test, in the dialog the Test run mode opens; Back waits for its outcome.
    [Fact]
    public void TestDialogShowsTheSelfTestOutcome()
    {
        // The first two arrays in network order are Array-One and Array-Two.
        foreach (StorageArray array in ArrayNetwork.Arrays.Take(2))
        {
            ESeriesDevice device = new ESeriesDevice();
            Assert.True(device.connect(array.Ip, array.Password));
            TestDialog dialog;
            // While the array's lock is held, its self test waits.
            lock (array)
            {
                dialog = Ui.Do(() => { TestDialog shown = new TestDialog(device); shown.Show(); return shown; });
                // Cancel stays disabled while the self test runs.
                Assert.False(Ui.Do(() => Ui.Get<Button>(dialog, "m_buttonCancel").Enabled));
            }
            Ui.WaitFor(() => Ui.Get<Button>(dialog, "m_buttonCancel").Enabled, "the test's outcome");
            string output = Ui.Do(() => Ui.Get<TextBox>(dialog, "m_textBoxOutput").Text);
            // Array-One's self test passes, and Array-Two's reports a link fault on one of its
            // host ports.
            Assert.Equal(array.Name == "Array-One" ? "Finished successfully." : "Self test failed: iSCSI host port 4 has no link.\n", output);
            Ui.Do(() => dialog.Dispose());
        }
    }

    // Job 9.
    [Fact]
    public void CloseDisconnectsEveryConnection()
    {
        RenameDialog dialog = Open<RenameDialog>("Array-One", "m_buttonRename", "alpha");
        Ui.Click(dialog, "m_buttonCancel");
        Closed(dialog);
        // After the rename dialog is cancelled, exactly one connection is kept, so Single
        // succeeds.
        ESeriesDevice device = Ui.Get<Dictionary<string, ESeriesDevice>>(m_main, "m_connections").Values.Single();
        Ui.Click(m_main, "m_buttonClose");
        Closed(m_main);
        PortResult ports;
        // Closing the main window disconnected the kept device, so this call is refused.
        Assert.False(device.getPortInformation(out ports));
        Assert.Equal("Not connected to the disk array.", device.getLastError());
    }
}
