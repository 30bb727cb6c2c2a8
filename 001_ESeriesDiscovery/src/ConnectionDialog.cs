/*
 * Asks for an array's configuration password and connects to the given address without blocking
 * the form. The OK handler reads the password and starts a worker thread running connect, which
 * posts its outcome back to the UI thread through BeginInvoke into connectSync. On success the
 * dialog closes with OK, and Device hands the connected ESeriesDevice to the caller. On failure
 * the error is shown, the device is dropped and the inputs are re-enabled for another try. After
 * Cancel, Device is null, because a failed attempt clears it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;
using Britetec;
using Ixdalin.StorageSDKs.ESeries;

namespace ESeriesDiscovery
{
    public class ConnectionDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_labelPassword;
        private System.Windows.Forms.TextBox m_textboxPassword;
        private System.Windows.Forms.Button m_buttonOK;
        private System.Windows.Forms.Button m_buttonCancel;
        /// <summary>
        /// Address passed to ESeriesDevice.connect; it is set once in the constructor.
        /// </summary>
        private string m_ip;
        private ESeriesDevice m_esd;
        private string m_password;

        //--------------------------------------------------
        static public string tr(String text)
        {
            return Translator.Translate("ESeriesDiscovery", text);
        }

        //--------------------------------------------------
        public ConnectionDialog(string ip)
        {
            m_ip = ip;
            InitializeComponent();
            Text = tr("Connect to Disk Array");
            m_labelPassword.Text = tr("Configuration password");
            m_buttonOK.Text = tr("OK");
            m_buttonCancel.Text = tr("Cancel");
        }

        //--------------------------------------------------
        private void m_buttonOK_Click(object sender, EventArgs e)
        {
            // All inputs stay disabled while the worker runs, so a second attempt cannot start and
            // Cancel cannot close the dialog under it. connectSync re-enables them only on
            // failure.
            m_buttonOK.Enabled = false;
            m_buttonCancel.Enabled = false;
            m_textboxPassword.Enabled = false;
            // Read here on the UI thread: connect runs on a worker thread and must not touch the
            // controls.
            m_password = m_textboxPassword.Text;
            Thread connectThread = new Thread(connect);
            connectThread.Start();
        }

        //--------------------------------------------------
        private void m_buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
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
            this.m_labelPassword = new System.Windows.Forms.Label();
            this.m_textboxPassword = new System.Windows.Forms.TextBox();
            this.m_buttonOK = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_labelPassword
            // 
            this.m_labelPassword.AutoSize = true;
            this.m_labelPassword.Location = new System.Drawing.Point(12, 9);
            this.m_labelPassword.Name = "m_labelPassword";
            this.m_labelPassword.Size = new System.Drawing.Size(117, 13);
            this.m_labelPassword.TabIndex = 0;
            this.m_labelPassword.Text = "Configuration password";
            // 
            // m_textboxPassword
            // 
            this.m_textboxPassword.Location = new System.Drawing.Point(15, 28);
            this.m_textboxPassword.MaxLength = 30;
            this.m_textboxPassword.Name = "m_textboxPassword";
            this.m_textboxPassword.PasswordChar = '*';
            this.m_textboxPassword.Size = new System.Drawing.Size(217, 20);
            this.m_textboxPassword.TabIndex = 1;
            this.m_textboxPassword.UseSystemPasswordChar = true;
            // 
            // m_buttonOK
            // 
            this.m_buttonOK.Location = new System.Drawing.Point(83, 62);
            this.m_buttonOK.Name = "m_buttonOK";
            this.m_buttonOK.Size = new System.Drawing.Size(68, 23);
            this.m_buttonOK.TabIndex = 2;
            this.m_buttonOK.Text = "OK";
            this.m_buttonOK.UseVisualStyleBackColor = true;
            this.m_buttonOK.Click += new System.EventHandler(this.m_buttonOK_Click);
            // 
            // m_buttonCancel
            // 
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Location = new System.Drawing.Point(157, 62);
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.m_buttonCancel.TabIndex = 3;
            this.m_buttonCancel.Text = "Cancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            this.m_buttonCancel.Click += new System.EventHandler(this.m_buttonCancel_Click);
            // 
            // ConnectionDialog
            // 
            this.AcceptButton = this.m_buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.ClientSize = new System.Drawing.Size(245, 97);
            this.ControlBox = false;
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOK);
            this.Controls.Add(this.m_textboxPassword);
            this.Controls.Add(this.m_labelPassword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::ESeriesDiscovery.Properties.Resources.ESeriesDiscovery;
            this.Name = "ConnectionDialog";
            this.Text = "Connect to Disk Array";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        //--------------------------------------------------
        public void connect()
        {
            // Runs on the worker thread. A new device is made for each attempt, so a device from
            // an earlier failed try is never reused.
            m_esd = new ESeriesDevice();
            bool success = true;
            if (!m_esd.connect(m_ip, m_password))
            {
                success = false;
            }
            ConnectDelegate connectDelegate = new ConnectDelegate(connectSync);
            // BeginInvoke queues connectSync on the UI thread and returns at once. The controls
            // and DialogResult are only touched there.
            BeginInvoke(connectDelegate, new object[] { success });
        }

        //--------------------------------------------------
        private delegate void ConnectDelegate(bool success);
        private void connectSync(bool success)
        {
            if (success)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                // The error is read before disconnect, so it still describes the failed connect.
                // m_esd is then set to null so that Device reports no connection.
                MessageBox.Show(m_esd.getLastError(), tr("Error"), MessageBoxButtons.OK);
                m_esd.disconnect();
                m_esd = null;
                m_textboxPassword.Enabled = true;
                m_buttonCancel.Enabled = true;
                m_buttonOK.Enabled = true;
            }
        }

        //--------------------------------------------------
        public ESeriesDevice Device { get { return m_esd; } }
    }
}
