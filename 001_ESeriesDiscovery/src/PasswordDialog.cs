/*
 * Lets the user change the password on an ESeriesDevice by entering the current password and
 * typing a new one twice. OK is re-evaluated on each edit of either new-password box. Pressing OK
 * disables every input and runs connect on a new thread, which calls setStorageArrayPassword. The
 * worker then posts the boolean outcome back to the UI thread through BeginInvoke. connectSync
 * either closes with DialogResult.OK or shows the device's last error and re-enables the inputs
 * for another try.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using Britetec;

using Ixdalin;
using Ixdalin.StorageSDKs;
using Ixdalin.StorageSDKs.ESeries;

namespace ESeriesDiscovery
{
    /**
     * \brief Password configuration dialog
     */
    public partial class PasswordDialog : Form
    {
        private ESeriesDevice m_esd;

        /// <summary>
        /// Translates under the "ESeriesDiscovery" context, so every caption below goes through one
        /// call.
        /// </summary>
        public static string tr(string text)
        {
            return Translator.Translate("ESeriesDiscovery", text);
        }

        public PasswordDialog(ESeriesDevice esd)
        {
            m_esd = esd;

            InitializeComponent();

            // Overwrites the captions the designer set, so it must come after InitializeComponent.
            Text = tr("Configuration Password");
            m_labelPassword.Text = tr("New password");
            m_labelPasswordConfirm.Text = tr("Confirm");
            m_labelPasswordCurrent.Text = tr("Current password");
            m_buttonOK.Text = tr("OK");
            m_buttonCancel.Text = tr("Cancel");
        }

        private void m_buttonOK_Click(object sender, EventArgs e)
        {
            // These stay disabled until connectSync runs, so a second click cannot start another
            // worker while one is running.
            m_buttonOK.Enabled = false;
            m_buttonCancel.Enabled = false;
            m_textboxPasswordCurrent.Enabled = false;
            m_textBoxPasswordConfirm.Enabled = m_textboxPassword.Enabled = false;

            // Move work from GUI thread
            Thread thread = new Thread(connect);
            thread.Start();
        }

        private void m_buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void m_textBoxPassword_TextChanged(object sender, EventArgs e)
        {
            // Both new-password boxes share this handler. They start empty and so match, e.g.
            // "abc" against "ab" disables OK.
            m_buttonOK.Enabled = (m_textboxPassword.Text == m_textBoxPasswordConfirm.Text);
        }

        delegate void ConnectDelegate(bool success);

        // Worker thread
        public void connect()
        {
            // Start connection
            bool okay = true;
            if (!m_esd.setStorageArrayPassword(m_textboxPasswordCurrent.Text, m_textboxPassword.Text))
            {
                okay = false;
            }

            // Update results
            ConnectDelegate connectDelegate = connectSync;
            // Queues connectSync on the thread that owns the form rather than touching controls
            // here; the worker does not wait for it.
            this.BeginInvoke(connectDelegate, okay);
        }

        private void connectSync(bool success)
        {
            if (success)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                // The error text is read from the device after the failed call, and then every
                // control disabled in the click handler is enabled again.
                MessageBox.Show(m_esd.getLastError(), tr("Error"), MessageBoxButtons.OK);

                m_textboxPasswordCurrent.Enabled = true;
                m_textBoxPasswordConfirm.Enabled = m_textboxPassword.Enabled = true;
                m_buttonCancel.Enabled = true;
                m_buttonOK.Enabled = true;
            }
        }
    }
}
