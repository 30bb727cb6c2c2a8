/*
 * Lists ports with their IPv4 address, subnet mask and gateway, and sends one port's new settings
 * to the device through a derived class's Apply. Derived constructors fill the list with AddPort
 * and tag each row with its port object; selecting a row copies its values into the text boxes.
 * Clicking Apply checks all three boxes, locks the dialog and runs Apply on a worker thread. The
 * result returns to the GUI thread through BeginInvoke, where connectSync updates the row or shows
 * the device's last error, then unlocks the dialog.
 */
using System;
using System.Net;
using System.Threading;
using System.Windows.Forms;

using Britetec;

namespace ESeriesDiscovery
{
    /**
     * \brief Port configuration dialog: lists the ports and changes the selected port's IPv4
     * address, subnet mask and gateway. The two kinds of port derive from it.
     */
    public partial class PortSettingsDialog : Form
    {
        /// <summary>
        /// Derived dialogs read the port lists from this and send settings through its esd member;
        /// connectSync reads esd's last error on failure.
        /// </summary>
        protected DevicePortInfo m_info;

        public static string tr(string text)
        {
            return Translator.Translate("ESeriesDiscovery", text);
        }

        protected PortSettingsDialog(DevicePortInfo info, string title)
        {
            m_info = info;

            // The controls are null until this runs, so the caption setup below must come after
            // it.
            InitializeComponent();

            Text = tr(title);
            // The widths 130 + 110 + 110 + 105 = 455 fit the list's designed width of 460, leaving
            // no horizontal scrollbar.
            m_listViewPorts.Columns.Add(tr("Port"), 130);
            m_listViewPorts.Columns.Add(tr("IPv4 address"), 110);
            m_listViewPorts.Columns.Add(tr("Subnet mask"), 110);
            m_listViewPorts.Columns.Add(tr("Gateway"), 105);
            m_labelAddress.Text = tr("IPv4 address");
            m_labelSubnetMask.Text = tr("Subnet mask");
            m_labelGateway.Text = tr("Gateway");
            m_buttonApply.Text = tr("Apply");
            m_buttonClose.Text = tr("Close");
        }

        /// <summary>
        /// Lists one port; port is handed back to Apply when that row is changed.
        /// </summary>
        protected void AddPort(string name, string ip, string subnetMask, string gateway, object port)
        {
            // Subitem order name, address, mask, gateway gives the indices 1 to 3 that the
            // selection and result handlers use.
            ListViewItem lvi = new ListViewItem(new string[] { name, ip, subnetMask, gateway });
            lvi.Tag = port;
            m_listViewPorts.Items.Add(lvi);
        }

        /// <summary>
        /// Runs on the worker thread: applies the settings to the port and, when the device accepts
        /// them, to the port object too.
        /// </summary>
        protected virtual bool Apply(object port, string ip, string subnetMask, string gateway)
        {
            // The base version reports failure, so connectSync shows the last error.
            return false;
        }

        private void m_listViewPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so the count is 0 or 1; on deselection the boxes keep their old
            // text, but Apply is disabled.
            bool selected = m_listViewPorts.SelectedItems.Count == 1;
            if (selected)
            {
                ListViewItem lvi = m_listViewPorts.SelectedItems[0];
                m_textboxAddress.Text = lvi.SubItems[1].Text;
                m_textboxSubnetMask.Text = lvi.SubItems[2].Text;
                m_textboxGateway.Text = lvi.SubItems[3].Text;
            }
            m_buttonApply.Enabled = selected;
        }

        private static bool IsIPv4Address(string text)
        {
            IPAddress address;
            return text.Split('.').Length == 4 && IPAddress.TryParse(text, out address);
        }

        private void m_buttonApply_Click(object sender, EventArgs e)
        {
            foreach (TextBox box in new TextBox[] { m_textboxAddress, m_textboxSubnetMask, m_textboxGateway })
            {
                if (!IsIPv4Address(box.Text))
                {
                    MessageBox.Show(tr("Please enter an IPv4 address, such as 192.168.0.1."), tr("Error"), MessageBoxButtons.OK);
                    box.Focus();
                    return;
                }
            }
            // The list stays locked until connectSync runs, because that handler writes the result
            // to whichever row is then selected.
            m_listViewPorts.Enabled = false;
            m_textboxAddress.Enabled = m_textboxSubnetMask.Enabled = m_textboxGateway.Enabled = false;
            m_buttonApply.Enabled = false;
            m_buttonClose.Enabled = false;

            // Move work from GUI thread
            object port = m_listViewPorts.SelectedItems[0].Tag;
            // Copied here because the worker thread must not read the controls.
            string ip = m_textboxAddress.Text, subnetMask = m_textboxSubnetMask.Text, gateway = m_textboxGateway.Text;
            Thread thread = new Thread(delegate() { connect(port, ip, subnetMask, gateway); });
            thread.Start();
        }

        private void m_buttonClose_Click(object sender, EventArgs e)
        {
            // Overrides the Cancel that the button's own DialogResult sets before Click runs, so
            // Escape and the button both close with OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        delegate void ConnectDelegate(bool success);

        // Worker thread
        private void connect(object port, string ip, string subnetMask, string gateway)
        {
            // Runs off the GUI thread, so an override must not touch the controls.
            bool okay = Apply(port, ip, subnetMask, gateway);

            // Update results
            ConnectDelegate connectDelegate = connectSync;
            // Queues connectSync on the GUI thread without waiting for it.
            this.BeginInvoke(connectDelegate, okay);
        }

        private void connectSync(bool success)
        {
            if (success)
            {
                // Still the applied row, and the boxes still hold the sent values, since both were
                // locked.
                ListViewItem lvi = m_listViewPorts.SelectedItems[0];
                lvi.SubItems[1].Text = m_textboxAddress.Text;
                lvi.SubItems[2].Text = m_textboxSubnetMask.Text;
                lvi.SubItems[3].Text = m_textboxGateway.Text;
            }
            else
            {
                MessageBox.Show(m_info.esd.getLastError(), tr("Error"), MessageBoxButtons.OK);
            }
            m_listViewPorts.Enabled = true;
            m_textboxAddress.Enabled = m_textboxSubnetMask.Enabled = m_textboxGateway.Enabled = true;
            m_buttonApply.Enabled = true;
            m_buttonClose.Enabled = true;
        }
    }
}
