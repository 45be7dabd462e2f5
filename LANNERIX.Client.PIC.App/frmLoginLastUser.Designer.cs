namespace LANNERIX.Client.PIC.App
{
    partial class frmLoginLastUser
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
            this.lblUser = new System.Windows.Forms.Label();
            this.btnLogin = new System.Windows.Forms.Button();
            this.btnOtherUser = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblUser
            // 
            this.lblUser.Location = new System.Drawing.Point(12, 15);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(310, 30);
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(136, 52);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(90, 23);
            this.btnLogin.TabIndex = 0;
            this.btnLogin.Text = "Sign In";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnOtherUser
            // 
            this.btnOtherUser.Location = new System.Drawing.Point(232, 52);
            this.btnOtherUser.Name = "btnOtherUser";
            this.btnOtherUser.Size = new System.Drawing.Size(90, 23);
            this.btnOtherUser.TabIndex = 1;
            this.btnOtherUser.Text = "Other User...";
            this.btnOtherUser.Click += new System.EventHandler(this.btnOtherUser_Click);
            // 
            // frmLoginLastUser
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 87);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.btnOtherUser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLoginLastUser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PIC - Sign In";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmLoginLastUser_FormClosed);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Button btnOtherUser;
    }
}
