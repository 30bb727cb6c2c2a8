/*
 * Runs the device's self-test on a worker thread and shows the outcome in a read-only text box.
 * OnLoad starts connect on the worker, which calls test on the passed ESeriesDevice and posts the
 * result with BeginInvoke to connectSync on the UI thread. connectSync writes either the error
 * text or a success line and then enables Back. The device belongs to the caller and is never
 * disconnected here.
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
    public class TestDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button m_buttonCancel;
        private System.Windows.Forms.TextBox m_textBoxOutput;
        private ESeriesDevice m_esd;

        //--------------------------------------------------
        public TestDialog(ESeriesDevice esd)
        {
            // The device must already be connected; ESeriesDiscovery passes the one it has just
            // cached.
            m_esd = esd;
            InitializeComponent();
        }

        //--------------------------------------------------
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The test runs off the UI thread; connectSync receives the outcome through
            // BeginInvoke. Back stays disabled until then, so the dialog cannot close under it.
            m_buttonCancel.Enabled = false;
            Thread thConnect = new Thread(connect);
            thConnect.Start();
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
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_textBoxOutput = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_buttonCancel
            // 
            this.m_buttonCancel.Location = new System.Drawing.Point(12, 470);
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.m_buttonCancel.TabIndex = 3;
            this.m_buttonCancel.Text = "Back";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            this.m_buttonCancel.Click += new System.EventHandler(this.m_buttonCancel_Click);
            // 
            // m_textBoxOutput
            // 
            this.m_textBoxOutput.Location = new System.Drawing.Point(13, 13);
            this.m_textBoxOutput.Multiline = true;
            this.m_textBoxOutput.Name = "m_textBoxOutput";
            this.m_textBoxOutput.ReadOnly = true;
            this.m_textBoxOutput.Size = new System.Drawing.Size(572, 451);
            this.m_textBoxOutput.TabIndex = 4;
            // 
            // TestDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(597, 505);
            this.ControlBox = false;
            this.Controls.Add(this.m_textBoxOutput);
            this.Controls.Add(this.m_buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::ESeriesDiscovery.Properties.Resources.ESeriesDiscovery;
            this.Name = "TestDialog";
            this.Text = "TestDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        //--------------------------------------------------
        public void connect()
        {
            bool success = true;
            if (!m_esd.test())
            {
                success = false;
            }
            ConnectDelegate connectDelegate = new ConnectDelegate(connectSync);
            // Posting with BeginInvoke keeps every access to the controls on the UI thread.
            BeginInvoke(connectDelegate, new object[] { success });
        }

        //--------------------------------------------------
        private delegate void ConnectDelegate(bool success);
        /// <summary>
        /// Runs on the UI thread only after test has returned, so getLastError here reports the
        /// outcome of that test.
        /// </summary>
        private void connectSync(bool success)
        {
            if (!success)
            {
                m_textBoxOutput.AppendText(m_esd.getLastError() + "\n");
            }
            else
            {
                m_textBoxOutput.AppendText("Finished successfully.");
            }
            m_buttonCancel.Enabled = true;
        }
    }
}
