/*
 * Main window that discovers disk arrays on a worker thread, lists them and opens settings dialogs
 * for each array. Discovery runs off the UI thread at load and on Refresh, and discoverSync fills
 * the ListView on the UI thread. mapRows then rebuilds m_detectedSA so that row i and
 * m_detectedSA[i] describe the same array, which every later lookup by row index relies on. The
 * settings buttons go through ShowDlg, which gets a cached connection or opens one for each
 * address via getDevice and ConnectionDialog. When a management change moves an array's address, a
 * StatusCheckThread probes the new address, and StatusCheckReceived marshals the result back to
 * update the row's status.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Britetec;
using Ixdalin.StorageSDKs.ESeries;
using System.Threading;

namespace ESeriesDiscovery
{
    //--------------------------------------------------
    public class ESeriesDiscovery : Form
    {
        //--------------------------------------------------
        public ESeriesDiscovery()
        {
            InitializeComponent();
            InitGUI();
            m_buttonMgmt.Text = tr("Management Ports...");
            m_buttonIscsi.Text = tr("iSCSI Host Ports...");
            m_buttonRefresh.Text = tr("Refresh");
            m_buttonRename.Text = tr("Rename...");
            m_buttonClose.Text = tr("Close");
            m_buttonPassword.Text = tr("Configuration Password...");
            m_detectedSAListView.ListViewItemSorter = new IpAddressComparer(0, SortOrder.Ascending);
            // Every button starts disabled. discoverSync enables Refresh and Close when the first
            // discovery finishes, and the selection handler enables the four per-array buttons.
            m_buttonRefresh.Enabled = m_buttonIscsi.Enabled = m_buttonMgmt.Enabled = false;
            m_buttonRename.Enabled = m_buttonPassword.Enabled = m_buttonClose.Enabled = false;
        }
        static public string tr(String text)
        {
            return Translator.Translate("ESeriesDiscovery", text);
        }
        public static FileLogger Logger = new FileLogger();
        /// <summary>
        /// Compile-time switch. In Test mode getDevice shows a TestDialog after each new
        /// connection; in Normal mode it never does.
        /// </summary>
        const RunMode c_runMode = RunMode.Normal;
        enum RunMode { Normal, Test }
        Translator m_translator = new Translator(Path.Combine(Application.StartupPath, @"ESeriesDiscovery_"));
        /// <summary>
        /// Open connections, keyed by the address they were made to, which for an IPv6-capable
        /// array is its IPv6 address. A key mapped to null marks a connection dropped by
        /// errorHappened, and getDevice treats it as absent.
        /// </summary>
        Dictionary<string, ESeriesDevice> m_connections = new Dictionary<string, ESeriesDevice>();
        /// <summary>
        /// Arrays in the same order as the ListView rows, kept aligned by mapRows after each fill
        /// and each re-sort.
        /// </summary>
        List<DiscoveredStorage> m_detectedSA = new List<DiscoveredStorage>();

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView m_detectedSAListView;
        private System.Windows.Forms.Button m_buttonClose;
        private System.Windows.Forms.Button m_buttonIscsi;
        private System.Windows.Forms.Button m_buttonMgmt;
        private System.Windows.Forms.Button m_buttonRefresh;
        private System.Windows.Forms.Button m_buttonRename;
        private System.Windows.Forms.Button m_buttonPassword;

        //--------------------------------------------------
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Discovery starts here, after the window handle exists, because its result comes back
            // through BeginInvoke, which needs that handle.
            Thread thDiscover = new Thread(discover);
            thDiscover.Start();
        }

        //--------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_detectedSAListView = new System.Windows.Forms.ListView();
            this.m_buttonClose = new System.Windows.Forms.Button();
            this.m_buttonIscsi = new System.Windows.Forms.Button();
            this.m_buttonMgmt = new System.Windows.Forms.Button();
            this.m_buttonRefresh = new System.Windows.Forms.Button();
            this.m_buttonRename = new System.Windows.Forms.Button();
            this.m_buttonPassword = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_detectedSAListView
            // 
            this.m_detectedSAListView.AllowColumnReorder = true;
            this.m_detectedSAListView.FullRowSelect = true;
            this.m_detectedSAListView.HideSelection = false;
            this.m_detectedSAListView.Location = new System.Drawing.Point(12, 12);
            this.m_detectedSAListView.MultiSelect = false;
            this.m_detectedSAListView.Name = "m_detectedSAListView";
            this.m_detectedSAListView.Size = new System.Drawing.Size(414, 320);
            this.m_detectedSAListView.TabIndex = 0;
            this.m_detectedSAListView.UseCompatibleStateImageBehavior = false;
            this.m_detectedSAListView.View = System.Windows.Forms.View.Details;
            this.m_detectedSAListView.SelectedIndexChanged += new System.EventHandler(this.m_detectedSAListView_SelectedIndexChanged);
            this.m_detectedSAListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_detectedSAListView_ColumnClick);
            // 
            // m_buttonClose
            // 
            this.m_buttonClose.Location = new System.Drawing.Point(224, 396);
            this.m_buttonClose.Name = "m_buttonClose";
            this.m_buttonClose.Size = new System.Drawing.Size(202, 23);
            this.m_buttonClose.TabIndex = 6;
            this.m_buttonClose.Text = "Close";
            this.m_buttonClose.UseVisualStyleBackColor = true;
            this.m_buttonClose.Click += new System.EventHandler(this.m_buttonClose_Click);
            // 
            // m_buttonIscsi
            // 
            this.m_buttonIscsi.Location = new System.Drawing.Point(12, 367);
            this.m_buttonIscsi.Name = "m_buttonIscsi";
            this.m_buttonIscsi.Size = new System.Drawing.Size(202, 23);
            this.m_buttonIscsi.TabIndex = 3;
            this.m_buttonIscsi.Text = "iSCSI Host Ports...";
            this.m_buttonIscsi.UseVisualStyleBackColor = true;
            this.m_buttonIscsi.Click += new System.EventHandler(this.m_buttonIscsi_Click);
            // 
            // m_buttonMgmt
            // 
            this.m_buttonMgmt.Location = new System.Drawing.Point(12, 338);
            this.m_buttonMgmt.Name = "m_buttonMgmt";
            this.m_buttonMgmt.Size = new System.Drawing.Size(202, 23);
            this.m_buttonMgmt.TabIndex = 1;
            this.m_buttonMgmt.Text = "Management Ports...";
            this.m_buttonMgmt.UseVisualStyleBackColor = true;
            this.m_buttonMgmt.Click += new System.EventHandler(this.m_buttonMgmt_Click);
            // 
            // m_buttonRefresh
            // 
            this.m_buttonRefresh.Location = new System.Drawing.Point(12, 396);
            this.m_buttonRefresh.Name = "m_buttonRefresh";
            this.m_buttonRefresh.Size = new System.Drawing.Size(202, 23);
            this.m_buttonRefresh.TabIndex = 5;
            this.m_buttonRefresh.Text = "Refresh";
            this.m_buttonRefresh.UseVisualStyleBackColor = true;
            this.m_buttonRefresh.Click += new System.EventHandler(this.m_buttonRefresh_Click);
            // 
            // m_buttonRename
            // 
            this.m_buttonRename.Location = new System.Drawing.Point(224, 367);
            this.m_buttonRename.Name = "m_buttonRename";
            this.m_buttonRename.Size = new System.Drawing.Size(202, 23);
            this.m_buttonRename.TabIndex = 4;
            this.m_buttonRename.Text = "Rename...";
            this.m_buttonRename.UseVisualStyleBackColor = true;
            this.m_buttonRename.Click += new System.EventHandler(this.m_buttonRename_Click);
            // 
            // m_buttonPassword
            // 
            this.m_buttonPassword.Location = new System.Drawing.Point(224, 338);
            this.m_buttonPassword.Name = "m_buttonPassword";
            this.m_buttonPassword.Size = new System.Drawing.Size(202, 23);
            this.m_buttonPassword.TabIndex = 2;
            this.m_buttonPassword.Text = "Configuration Password...";
            this.m_buttonPassword.UseVisualStyleBackColor = true;
            this.m_buttonPassword.Click += new System.EventHandler(this.m_buttonPassword_Click);
            // 
            // ESeriesDiscovery
            // 
            this.ClientSize = new System.Drawing.Size(438, 427);
            this.ControlBox = false;
            this.Controls.Add(this.m_buttonPassword);
            this.Controls.Add(this.m_buttonRename);
            this.Controls.Add(this.m_buttonRefresh);
            this.Controls.Add(this.m_buttonMgmt);
            this.Controls.Add(this.m_buttonIscsi);
            this.Controls.Add(this.m_buttonClose);
            this.Controls.Add(this.m_detectedSAListView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::ESeriesDiscovery.Properties.Resources.ESeriesDiscovery;
            this.Name = "DSA E-Series Discovery";
            this.Text = "DSA E-Series Discovery";
            this.ResumeLayout(false);

        }

        #endregion

        //--------------------------------------------------
        private void InitGUI()
        {
            m_detectedSAListView.Columns.Add(tr("Management Address"), 150);
            m_detectedSAListView.Columns.Add(tr("Name"), 160);
            m_detectedSAListView.Columns.Add(tr("Status"), 100);
        }
        public delegate void DiscoverResultEvent(List<DiscoveredStorage> sa);
        private void discover()
        {
            // Runs on a worker thread. A null list marks a failed discovery, and it is still
            // posted so that discoverSync re-enables Refresh and Close over an empty list.
            ESeriesDiscoverer discoverer = new ESeriesDiscoverer();
            List<DiscoveredStorage> sa = discoverer.discoverArrays(256);
            if (sa == null)
            {
                String lastError = discoverer.getLastError();
                if (lastError != "")
                {
                    MessageBox.Show(lastError);
                }
            }
            DiscoverResultEvent de = new DiscoverResultEvent(discoverSync);
            // The result is posted to the UI thread, since only discoverSync touches the ListView.
            BeginInvoke((Delegate)de, new Object[] { sa });
        }
        //--------------------------------------------------
        private void discoverSync(List<DiscoveredStorage> sa)
        {
            m_detectedSAListView.BeginUpdate();
            m_detectedSAListView.Items.Clear();
            if (sa != null)
            {
                foreach (DiscoveredStorage das in sa)
                {
                    ListViewItem lvi = new ListViewItem(das.ip);
                    lvi.SubItems.Add(das.userlabel);
                    // Status from discovery is Online when an IPv4 connection is possible,
                    // otherwise Restrained. StatusCheckReceivedSync applies a different rule to
                    // rows it rechecks.
                    lvi.SubItems.Add(das.ipv4ConnectionPossible ? tr("Online") : tr("Restrained"));
                    m_detectedSAListView.Items.Add(lvi);
                }
                // The active sorter may already have re-ordered the rows as they were added, so
                // m_detectedSA is rebuilt from the displayed order rather than copied from sa.
                // mapRows consumes sa, which is not used again here.
                mapRows(sa);
            }
            m_detectedSAListView.EndUpdate();
            m_buttonRefresh.Enabled = true;
            m_buttonClose.Enabled = true;
        }

        //--------------------------------------------------
        private void mapRows(List<DiscoveredStorage> sa)
        {
            m_detectedSA.Clear();
            foreach (ListViewItem lvi in m_detectedSAListView.Items)
            {
                foreach (DiscoveredStorage das in sa)
                {
                    if (lvi.SubItems[0].Text == das.ip)
                    {
                        m_detectedSA.Add(das);
                        sa.Remove(das);
                        break;
                    }
                }
            }
        }

        //--------------------------------------------------
        private void m_buttonRefresh_Click(object sender, EventArgs e)
        {
            // Buttons return to their startup state until discoverSync re-enables Refresh and
            // Close.
            m_buttonRefresh.Enabled = m_buttonIscsi.Enabled = m_buttonMgmt.Enabled = false;
            m_buttonRename.Enabled = m_buttonPassword.Enabled = m_buttonClose.Enabled = false;
            Thread thDiscover = new Thread(discover);
            thDiscover.Start();
        }

        //--------------------------------------------------
        private void m_buttonClose_Click(object sender, EventArgs e)
        {
            // Every cached connection is ended before the window closes. Null entries are ones
            // errorHappened has already dropped.
            foreach (KeyValuePair<string, ESeriesDevice> kvp in m_connections)
            {
                ESeriesDevice esd = kvp.Value;
                if (esd != null)
                {
                    esd.disconnect();
                }
            }
            Close();
        }

        //--------------------------------------------------
        private void m_buttonIscsi_Click(object sender, EventArgs e)
        {
            ShowDlg(DialogEnum.IscsiDialog);
        }

        //--------------------------------------------------
        private void m_buttonMgmt_Click(object sender, EventArgs e)
        {
            ShowDlg(DialogEnum.ManagementDialog);
        }

        //--------------------------------------------------
        private void m_buttonRename_Click(object sender, EventArgs e)
        {
            ShowDlg(DialogEnum.RenameDialog);
        }

        //--------------------------------------------------
        private void m_buttonPassword_Click(object sender, EventArgs e)
        {
            ShowDlg(DialogEnum.PasswordDialog);
        }

        private int m_sortedListViewColumn = 0;

        //--------------------------------------------------
        private void m_detectedSAListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The four per-array buttons need exactly one selected row, which ShowDlg reads as its
            // target.
            if (m_detectedSAListView.SelectedItems.Count == 1)
            {
                m_buttonRename.Enabled = m_buttonPassword.Enabled = true;
                m_buttonIscsi.Enabled = m_buttonMgmt.Enabled = true;
            }
            else
            {
                m_buttonRename.Enabled = m_buttonPassword.Enabled = false;
                m_buttonIscsi.Enabled = m_buttonMgmt.Enabled = false;
            }
        }

        //--------------------------------------------------
        private void m_detectedSAListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Drawing is held while the sorter is swapped so the re-sort is not drawn row by row.
            m_detectedSAListView.BeginUpdate();
            // Clicking the sorted column again flips the order, while clicking another column
            // makes it the sorted one and starts it descending. Example: with column 0 sorted, a
            // click on Name sorts by name descending, and a second click on Name sorts ascending.
            if (m_sortedListViewColumn == e.Column)
            {
                if (m_detectedSAListView.Sorting == SortOrder.Ascending)
                {
                    m_detectedSAListView.Sorting = SortOrder.Descending;
                }
                else
                {
                    m_detectedSAListView.Sorting = SortOrder.Ascending;
                }
            }
            else
            {
                m_sortedListViewColumn = e.Column;
                m_detectedSAListView.Sorting = SortOrder.Descending;
            }
            if (e.Column == 0)
            {
                // Column 0 holds addresses and uses IpAddressComparer; the other columns compare
                // as text.
                m_detectedSAListView.ListViewItemSorter = new IpAddressComparer(e.Column, m_detectedSAListView.Sorting);
            }
            else
            {
                m_detectedSAListView.ListViewItemSorter = new StringComparer(e.Column, m_detectedSAListView.Sorting);
            }
            // The rows moved: m_detectedSA follows them, so row i still describes m_detectedSA[i].
            mapRows(new List<DiscoveredStorage>(m_detectedSA));
            m_detectedSAListView.EndUpdate();
        }

        //--------------------------------------------------
        private class StatusCheckThread
        {
            /// <summary>
            /// Probes one address on a worker thread and reports through StatusCheckFinished
            /// whether a connection with the given password succeeded. The event is raised on that
            /// worker thread, so handlers must marshal to the UI thread themselves.
            /// </summary>
            public delegate void StatusCheckEvent(DiscoveredStorage das, bool connected);

            string m_ip;
            string m_password;
            DiscoveredStorage m_das;

            public event StatusCheckEvent StatusCheckFinished;

            //--------------------------------------------------
            public StatusCheckThread(DiscoveredStorage das, string ip, string password)
            {
                m_ip = ip;
                m_password = password;
                m_das = das;
            }

            //--------------------------------------------------
            public void Run()
            {
                ESeriesDevice esd = new ESeriesDevice();
                // With no subscriber the connect attempt is skipped, since it happens only inside
                // the event call.
                if (StatusCheckFinished != null)
                {
                    StatusCheckFinished(m_das, esd.connect(m_ip, m_password));
                }
                // The connection only tested the address, so it is ended and released.
                esd.Dispose();
            }
        }

        //--------------------------------------------------
        private void StatusCheckReceived(DiscoveredStorage das, bool connected)
        {
            // Called on the status check's worker thread. The anonymous handler captures das and
            // connected, and BeginInvoke runs it on the UI thread.
            EventHandler eh = delegate(object sender, EventArgs e)
            {
                StatusCheckReceivedSync(das, connected);
            };

            BeginInvoke(eh);
        }

        //--------------------------------------------------
        private void StatusCheckReceivedSync(DiscoveredStorage das, bool connected)
        {
            // The list may have been re-sorted, refilled or shortened since the check started, so
            // the row is found by its array, and an array no longer listed is ignored.
            int index = m_detectedSA.IndexOf(das);
            if (m_detectedSAListView.Items.Count > index && index >= 0)
            {
                ListViewItem lvi = m_detectedSAListView.Items[index];
                // Online when the probe connected. Otherwise the row shows Restrained if the array
                // can still be reached over IPv6, and Offline if not.
                if (connected)
                {
                    lvi.SubItems[2].Text = tr("Online");
                }
                else if (m_detectedSA[index].ipv6ConnectionPossible)
                {
                    lvi.SubItems[2].Text = tr("Restrained");
                }
                else
                {
                    lvi.SubItems[2].Text = tr("Offline");
                }
            }
        }

        //--------------------------------------------------
        private void ShowDlg(DialogEnum type)
        {
            // The row index doubles as the index into m_detectedSA, which mapRows keeps aligned
            // with the rows.
            int i = m_detectedSAListView.SelectedItems[0].Index;
            if (m_detectedSAListView.SelectedItems.Count != 1 || m_detectedSA.Count <= i)
            {
                return;
            }
            DiscoveredStorage das = m_detectedSA[i];
            ListViewItem lvi = m_detectedSAListView.Items[i];
            string ip;
            // The connection goes to the IPv6 address when the array allows it, and to the listed
            // management address otherwise. That address is also the cache key in m_connections.
            if (das.ipv6ConnectionPossible)
            {
                ip = das.ipv6;
            }
            else
            {
                ip = das.ip;
            }
            // getDevice returns a cached connection or prompts for the password. Null means no
            // connection was made, and nothing more happens.
            ESeriesDevice esd = getDevice(ip);
            if (esd != null)
            {
                Form dlg = null;
                switch (type)
                {
                    case DialogEnum.IscsiDialog:
                        {
                            PortResult pr;
                            // A failed port query shows the error and drops the cached connection
                            // through errorHappened, so the next attempt prompts for the password
                            // again.
                            if (errorHappened(ip, esd.getPortInformation(out pr)))
                            {
                                return;
                            }
                            dlg = new IscsiSettingsDialog(new DevicePortInfo(esd, pr));
                        }
                        break;
                    case DialogEnum.ManagementDialog:
                        {
                            PortResult pr;
                            if (errorHappened(ip, esd.getPortInformation(out pr)))
                            {
                                return;
                            }
                            dlg = new ManagementSettingsDialog(new DevicePortInfo(esd, pr), das.ip);
                        }
                        break;
                    case DialogEnum.PasswordDialog:
                        {
                            dlg = new PasswordDialog(esd);
                        }
                        break;
                    case DialogEnum.RenameDialog:
                        {
                            dlg = new RenameDialog(esd, m_detectedSAListView.SelectedItems[0].SubItems[1].Text);
                        }
                        break;
                }

                // ShowDialog blocks until the dialog closes, so the switch below reads the
                // dialog's results only after that.
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.ShowDialog();
                switch (type)
                {
                    case DialogEnum.ManagementDialog:
                        {
                            // UsedIP is the management address once the dialog closes; a different
                            // value means the array moved.
                            string ipNew = ((ManagementSettingsDialog)dlg).UsedIP;
                            if (das.ip != ipNew)
                            {
                                das.ip = ipNew;
                                // A connection made over IPv4 was keyed by the old address, so it
                                // is removed and ended. An IPv6 connection is keyed by the IPv6
                                // address and stays cached.
                                if (!das.ipv6ConnectionPossible)
                                {
                                    m_connections.Remove(ip);
                                    esd.disconnect();
                                }
                                lvi.SubItems[0].Text = ipNew;
                                lvi.SubItems[2].Text = tr("Requesting...");
                                // The row shows Requesting... until the probe reports back. The
                                // probe reuses the password of the current connection.
                                StatusCheckThread state = new StatusCheckThread(das, ipNew, esd.getPassword());
                                state.StatusCheckFinished += StatusCheckReceived;
                                Thread stateThread = new Thread(state.Run);
                                stateThread.Start();
                            }
                        }
                        break;
                    case DialogEnum.RenameDialog:
                        {
                            string name = ((RenameDialog)dlg).StorageArrayName;
                            // The name column shows the dialog's StorageArrayName once the dialog
                            // closes.
                            lvi.SubItems[1].Text = name;
                        }
                        break;
                }
            }
        }

        //--------------------------------------------------
        private ESeriesDevice getDevice(string ip)
        {
            // A missing key and a null entry both lead to the password prompt. A successful
            // connection is cached under ip, so later dialogs for the same address reuse it.
            if (!m_connections.ContainsKey(ip) || m_connections[ip] == null)
            {
                ConnectionDialog cd = new ConnectionDialog(ip);
                cd.StartPosition = FormStartPosition.CenterParent;
                cd.ShowDialog();
                if (cd.Device != null)
                {
                    m_connections[ip] = cd.Device;
                    if (c_runMode == RunMode.Test)
                    {
                        new TestDialog(cd.Device).ShowDialog();
                    }
                }
                else
                {
                    // Cancel or a failed connection leaves Device null, and the cache is left
                    // unchanged.
                    return null;
                }
            }
            return m_connections[ip];
        }

        //--------------------------------------------------
        private bool errorHappened(string ip, bool success)
        {
            // On failure the error is read from the cached connection before that connection is
            // ended. The entry is then set to null rather than removed, so getDevice prompts
            // again. The method returns true when the operation failed, so callers can return
            // early.
            if (!success)
            {
                MessageBox.Show(m_connections[ip].getLastError(), tr("Error"), MessageBoxButtons.OK);
                m_connections[ip].disconnect();
                m_connections[ip] = null;
            }
            return !success;
        }
    }
}
