namespace ESeriesDiscovery
{
    partial class PortSettingsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.m_listViewPorts = new System.Windows.Forms.ListView();
            this.m_labelAddress = new System.Windows.Forms.Label();
            this.m_textboxAddress = new System.Windows.Forms.TextBox();
            this.m_labelSubnetMask = new System.Windows.Forms.Label();
            this.m_textboxSubnetMask = new System.Windows.Forms.TextBox();
            this.m_labelGateway = new System.Windows.Forms.Label();
            this.m_textboxGateway = new System.Windows.Forms.TextBox();
            this.m_buttonApply = new System.Windows.Forms.Button();
            this.m_buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // m_listViewPorts
            //
            this.m_listViewPorts.FullRowSelect = true;
            this.m_listViewPorts.HideSelection = false;
            this.m_listViewPorts.Location = new System.Drawing.Point(12, 12);
            this.m_listViewPorts.MultiSelect = false;
            this.m_listViewPorts.Name = "m_listViewPorts";
            this.m_listViewPorts.Size = new System.Drawing.Size(460, 150);
            this.m_listViewPorts.TabIndex = 0;
            this.m_listViewPorts.UseCompatibleStateImageBehavior = false;
            this.m_listViewPorts.View = System.Windows.Forms.View.Details;
            this.m_listViewPorts.SelectedIndexChanged += new System.EventHandler(this.m_listViewPorts_SelectedIndexChanged);
            //
            // m_labelAddress
            //
            this.m_labelAddress.AutoSize = true;
            this.m_labelAddress.Location = new System.Drawing.Point(12, 172);
            this.m_labelAddress.Name = "m_labelAddress";
            this.m_labelAddress.TabIndex = 1;
            this.m_labelAddress.Text = "IPv4 address";
            //
            // m_textboxAddress
            //
            this.m_textboxAddress.Location = new System.Drawing.Point(15, 191);
            this.m_textboxAddress.MaxLength = 15;
            this.m_textboxAddress.Name = "m_textboxAddress";
            this.m_textboxAddress.Size = new System.Drawing.Size(140, 20);
            this.m_textboxAddress.TabIndex = 2;
            //
            // m_labelSubnetMask
            //
            this.m_labelSubnetMask.AutoSize = true;
            this.m_labelSubnetMask.Location = new System.Drawing.Point(170, 172);
            this.m_labelSubnetMask.Name = "m_labelSubnetMask";
            this.m_labelSubnetMask.TabIndex = 3;
            this.m_labelSubnetMask.Text = "Subnet mask";
            //
            // m_textboxSubnetMask
            //
            this.m_textboxSubnetMask.Location = new System.Drawing.Point(173, 191);
            this.m_textboxSubnetMask.MaxLength = 15;
            this.m_textboxSubnetMask.Name = "m_textboxSubnetMask";
            this.m_textboxSubnetMask.Size = new System.Drawing.Size(140, 20);
            this.m_textboxSubnetMask.TabIndex = 4;
            //
            // m_labelGateway
            //
            this.m_labelGateway.AutoSize = true;
            this.m_labelGateway.Location = new System.Drawing.Point(328, 172);
            this.m_labelGateway.Name = "m_labelGateway";
            this.m_labelGateway.TabIndex = 5;
            this.m_labelGateway.Text = "Gateway";
            //
            // m_textboxGateway
            //
            this.m_textboxGateway.Location = new System.Drawing.Point(331, 191);
            this.m_textboxGateway.MaxLength = 15;
            this.m_textboxGateway.Name = "m_textboxGateway";
            this.m_textboxGateway.Size = new System.Drawing.Size(140, 20);
            this.m_textboxGateway.TabIndex = 6;
            //
            // m_buttonApply
            //
            this.m_buttonApply.Enabled = false;
            this.m_buttonApply.Location = new System.Drawing.Point(15, 226);
            this.m_buttonApply.Name = "m_buttonApply";
            this.m_buttonApply.Size = new System.Drawing.Size(75, 23);
            this.m_buttonApply.TabIndex = 7;
            this.m_buttonApply.Text = "Apply";
            this.m_buttonApply.UseVisualStyleBackColor = true;
            this.m_buttonApply.Click += new System.EventHandler(this.m_buttonApply_Click);
            //
            // m_buttonClose
            //
            this.m_buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonClose.Location = new System.Drawing.Point(96, 226);
            this.m_buttonClose.Name = "m_buttonClose";
            this.m_buttonClose.Size = new System.Drawing.Size(75, 23);
            this.m_buttonClose.TabIndex = 8;
            this.m_buttonClose.Text = "Close";
            this.m_buttonClose.UseVisualStyleBackColor = true;
            this.m_buttonClose.Click += new System.EventHandler(this.m_buttonClose_Click);
            //
            // PortSettingsDialog
            //
            this.AcceptButton = this.m_buttonApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonClose;
            this.ClientSize = new System.Drawing.Size(484, 261);
            this.ControlBox = false;
            this.Controls.Add(this.m_listViewPorts);
            this.Controls.Add(this.m_labelAddress);
            this.Controls.Add(this.m_textboxAddress);
            this.Controls.Add(this.m_labelSubnetMask);
            this.Controls.Add(this.m_textboxSubnetMask);
            this.Controls.Add(this.m_labelGateway);
            this.Controls.Add(this.m_textboxGateway);
            this.Controls.Add(this.m_buttonApply);
            this.Controls.Add(this.m_buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::ESeriesDiscovery.Properties.Resources.ESeriesDiscovery;
            this.Name = "PortSettingsDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListView m_listViewPorts;
        private System.Windows.Forms.Label m_labelAddress;
        private System.Windows.Forms.TextBox m_textboxAddress;
        private System.Windows.Forms.Label m_labelSubnetMask;
        private System.Windows.Forms.TextBox m_textboxSubnetMask;
        private System.Windows.Forms.Label m_labelGateway;
        private System.Windows.Forms.TextBox m_textboxGateway;
        private System.Windows.Forms.Button m_buttonApply;
        private System.Windows.Forms.Button m_buttonClose;
    }
}
