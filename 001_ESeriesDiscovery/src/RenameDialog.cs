/*
 * Lets the user rename a storage array on an ESeriesDevice, starting from the name passed in. OK
 * disables the inputs and runs connect on a new thread, which calls setStorageArrayName.
 * connectSync then handles the boolean result on the UI thread via BeginInvoke. On success the
 * typed name is kept and the dialog closes with DialogResult.OK. On failure the device's last
 * error is shown and the inputs are re-enabled.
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
     * \brief Name configuration dialog
     */
    public partial class RenameDialog : Form
    {
        private ESeriesDevice m_esd;
        /// <summary>
        /// Holds the constructor's name until a rename succeeds, so a cancelled dialog still
        /// reports the original name.
        /// </summary>
        private string m_name;

        public static string tr(string text)
        {
            return Translator.Translate("ESeriesDiscovery", text);
        }

        public RenameDialog(ESeriesDevice esd, string name)
        {
            m_esd = esd;

            InitializeComponent();

            Text = tr("Rename Disk Array");
            m_name = name;
            m_labelName.Text = tr("Name");
            m_textboxName.Text = name;
            m_buttonOK.Text = tr("OK");
            m_buttonCancel.Text = tr("Cancel");
        }

        private void m_buttonOK_Click(object sender, EventArgs e)
        {
            // These stay disabled until connectSync runs, which stops a second worker from
            // starting.
            m_buttonOK.Enabled = false;
            m_buttonCancel.Enabled = false;
            m_textboxName.Enabled = false;

            // Move work from GUI thread
            Thread thread = new Thread(connect);
            thread.Start();
        }

        private void m_buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        delegate void ConnectDelegate(bool success);

        // Worker thread
        public void connect()
        {
            // Start connection
            bool okay = true;
            if (!m_esd.setStorageArrayName(m_textboxName.Text))
            {
                okay = false;
            }

            // Update results
            ConnectDelegate connectDelegate = connectSync;
            // Posted rather than run here so that connectSync touches controls only on the form's
            // own thread.
            this.BeginInvoke(connectDelegate, okay);
        }

        private void connectSync(bool success)
        {
            if (success)
            {
                // The name is copied only after the device accepted it.
                m_name = m_textboxName.Text;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show(m_esd.getLastError(), tr("Error"), MessageBoxButtons.OK);

                m_textboxName.Enabled = true;
                m_buttonCancel.Enabled = true;
                m_buttonOK.Enabled = true;
            }
        }

        /// <summary>
        /// Gives the accepted name after the dialog closes with OK, and the original one otherwise.
        /// </summary>
        public string StorageArrayName
        {
            get { return m_name; }
        }
    }
}
