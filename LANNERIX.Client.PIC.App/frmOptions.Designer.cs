namespace LANNERIX.Client.PIC.App
{
    partial class frmOptions
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.chkAutoLogin = new System.Windows.Forms.CheckBox();
            this.chkReferralOpenLocal = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkAutoLogin
            // 
            this.chkAutoLogin.Location = new System.Drawing.Point(12, 12);
            this.chkAutoLogin.Name = "chkAutoLogin";
            this.chkAutoLogin.Size = new System.Drawing.Size(330, 17);
            this.chkAutoLogin.TabIndex = 0;
            this.chkAutoLogin.Text = "Sign in automatically as the last user";
            // 
            // chkReferralOpenLocal
            // 
            this.chkReferralOpenLocal.Location = new System.Drawing.Point(12, 35);
            this.chkReferralOpenLocal.Name = "chkReferralOpenLocal";
            this.chkReferralOpenLocal.Size = new System.Drawing.Size(330, 17);
            this.chkReferralOpenLocal.TabIndex = 1;
            this.chkReferralOpenLocal.Text = "Review complete referrals in the PIC before sending";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(186, 64);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(267, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // frmOptions
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(354, 99);
            this.Controls.Add(this.chkAutoLogin);
            this.Controls.Add(this.chkReferralOpenLocal);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PIC - Options";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.CheckBox chkAutoLogin;
        private System.Windows.Forms.CheckBox chkReferralOpenLocal;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
