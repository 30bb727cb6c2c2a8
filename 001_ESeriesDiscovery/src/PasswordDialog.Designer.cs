namespace ESeriesDiscovery
{
    partial class PasswordDialog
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
            this.m_labelPassword = new System.Windows.Forms.Label();
            this.m_textboxPassword = new System.Windows.Forms.TextBox();
            this.m_buttonOK = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_textBoxPasswordConfirm = new System.Windows.Forms.TextBox();
            this.m_labelPasswordConfirm = new System.Windows.Forms.Label();
            this.m_textboxPasswordCurrent = new System.Windows.Forms.TextBox();
            this.m_labelPasswordCurrent = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // m_labelPassword
            //
            this.m_labelPassword.AutoSize = true;
            this.m_labelPassword.Location = new System.Drawing.Point(12, 56);
            this.m_labelPassword.Name = "m_labelPassword";
            this.m_labelPassword.Size = new System.Drawing.Size(77, 13);
            this.m_labelPassword.TabIndex = 0;
            this.m_labelPassword.Text = "New password";
            //
            // m_textboxPassword
            //
            this.m_textboxPassword.Location = new System.Drawing.Point(15, 75);
            this.m_textboxPassword.MaxLength = 30;
            this.m_textboxPassword.Name = "m_textboxPassword";
            this.m_textboxPassword.PasswordChar = '*';
            this.m_textboxPassword.Size = new System.Drawing.Size(217, 20);
            this.m_textboxPassword.TabIndex = 1;
            this.m_textboxPassword.UseSystemPasswordChar = true;
            this.m_textboxPassword.TextChanged += new System.EventHandler(this.m_textBoxPassword_TextChanged);
            //
            // m_buttonOK
            //
            this.m_buttonOK.Location = new System.Drawing.Point(15, 159);
            this.m_buttonOK.Name = "m_buttonOK";
            this.m_buttonOK.Size = new System.Drawing.Size(68, 23);
            this.m_buttonOK.TabIndex = 3;
            this.m_buttonOK.Text = "OK";
            this.m_buttonOK.UseVisualStyleBackColor = true;
            this.m_buttonOK.Click += new System.EventHandler(this.m_buttonOK_Click);
            //
            // m_buttonCancel
            //
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Location = new System.Drawing.Point(89, 159);
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.m_buttonCancel.TabIndex = 4;
            this.m_buttonCancel.Text = "Cancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            this.m_buttonCancel.Click += new System.EventHandler(this.m_buttonCancel_Click);
            //
            // m_textBoxPasswordConfirm
            //
            this.m_textBoxPasswordConfirm.Location = new System.Drawing.Point(15, 124);
            this.m_textBoxPasswordConfirm.MaxLength = 30;
            this.m_textBoxPasswordConfirm.Name = "m_textBoxPasswordConfirm";
            this.m_textBoxPasswordConfirm.PasswordChar = '*';
            this.m_textBoxPasswordConfirm.Size = new System.Drawing.Size(217, 20);
            this.m_textBoxPasswordConfirm.TabIndex = 2;
            this.m_textBoxPasswordConfirm.UseSystemPasswordChar = true;
            this.m_textBoxPasswordConfirm.TextChanged += new System.EventHandler(this.m_textBoxPassword_TextChanged);
            //
            // m_labelPasswordConfirm
            //
            this.m_labelPasswordConfirm.AutoSize = true;
            this.m_labelPasswordConfirm.Location = new System.Drawing.Point(12, 105);
            this.m_labelPasswordConfirm.Name = "m_labelPasswordConfirm";
            this.m_labelPasswordConfirm.Size = new System.Drawing.Size(42, 13);
            this.m_labelPasswordConfirm.TabIndex = 4;
            this.m_labelPasswordConfirm.Text = "Confirm";
            //
            // m_textboxPasswordCurrent
            //
            this.m_textboxPasswordCurrent.Location = new System.Drawing.Point(15, 28);
            this.m_textboxPasswordCurrent.MaxLength = 30;
            this.m_textboxPasswordCurrent.Name = "m_textboxPasswordCurrent";
            this.m_textboxPasswordCurrent.PasswordChar = '*';
            this.m_textboxPasswordCurrent.Size = new System.Drawing.Size(217, 20);
            this.m_textboxPasswordCurrent.TabIndex = 0;
            this.m_textboxPasswordCurrent.UseSystemPasswordChar = true;
            //
            // m_labelPasswordCurrent
            //
            this.m_labelPasswordCurrent.AutoSize = true;
            this.m_labelPasswordCurrent.Location = new System.Drawing.Point(12, 9);
            this.m_labelPasswordCurrent.Name = "m_labelPasswordCurrent";
            this.m_labelPasswordCurrent.Size = new System.Drawing.Size(116, 13);
            this.m_labelPasswordCurrent.TabIndex = 6;
            this.m_labelPasswordCurrent.Text = "Current password";
            //
            // PasswordDialog
            //
            this.AcceptButton = this.m_buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.ClientSize = new System.Drawing.Size(245, 194);
            this.ControlBox = false;
            this.Controls.Add(this.m_textboxPasswordCurrent);
            this.Controls.Add(this.m_labelPasswordCurrent);
            this.Controls.Add(this.m_textBoxPasswordConfirm);
            this.Controls.Add(this.m_labelPasswordConfirm);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOK);
            this.Controls.Add(this.m_textboxPassword);
            this.Controls.Add(this.m_labelPassword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::ESeriesDiscovery.Properties.Resources.ESeriesDiscovery;
            this.Name = "PasswordDialog";
            this.Text = "Configuration Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label m_labelPassword;
        private System.Windows.Forms.TextBox m_textboxPassword;
        private System.Windows.Forms.Button m_buttonOK;
        private System.Windows.Forms.Button m_buttonCancel;
        private System.Windows.Forms.TextBox m_textBoxPasswordConfirm;
        private System.Windows.Forms.Label m_labelPasswordConfirm;
        private System.Windows.Forms.TextBox m_textboxPasswordCurrent;
        private System.Windows.Forms.Label m_labelPasswordCurrent;
    }
}
