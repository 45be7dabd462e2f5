namespace LANNERIX.Client.PIC.App
{
    partial class frmLogin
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
            this.lblOnlineID = new System.Windows.Forms.Label();
            this.txtOnlineID = new System.Windows.Forms.TextBox();
            this.lblPasscode = new System.Windows.Forms.Label();
            this.txtPasscode = new System.Windows.Forms.TextBox();
            this.lblQuestion = new System.Windows.Forms.Label();
            this.txtAnswer = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblOnlineID
            // 
            this.lblOnlineID.Location = new System.Drawing.Point(12, 15);
            this.lblOnlineID.Name = "lblOnlineID";
            this.lblOnlineID.Size = new System.Drawing.Size(80, 13);
            this.lblOnlineID.Text = "Online ID:";
            // 
            // txtOnlineID
            // 
            this.txtOnlineID.Location = new System.Drawing.Point(98, 12);
            this.txtOnlineID.Name = "txtOnlineID";
            this.txtOnlineID.Size = new System.Drawing.Size(224, 20);
            this.txtOnlineID.TabIndex = 0;
            // 
            // lblPasscode
            // 
            this.lblPasscode.Location = new System.Drawing.Point(12, 41);
            this.lblPasscode.Name = "lblPasscode";
            this.lblPasscode.Size = new System.Drawing.Size(80, 13);
            this.lblPasscode.Text = "Passcode:";
            // 
            // txtPasscode
            // 
            this.txtPasscode.Location = new System.Drawing.Point(98, 38);
            this.txtPasscode.Name = "txtPasscode";
            this.txtPasscode.PasswordChar = '*';
            this.txtPasscode.Size = new System.Drawing.Size(224, 20);
            this.txtPasscode.TabIndex = 1;
            // 
            // lblQuestion
            // 
            this.lblQuestion.Location = new System.Drawing.Point(12, 68);
            this.lblQuestion.Name = "lblQuestion";
            this.lblQuestion.Size = new System.Drawing.Size(310, 26);
            this.lblQuestion.Visible = false;
            // 
            // txtAnswer
            // 
            this.txtAnswer.Location = new System.Drawing.Point(98, 97);
            this.txtAnswer.Name = "txtAnswer";
            this.txtAnswer.Size = new System.Drawing.Size(224, 20);
            this.txtAnswer.TabIndex = 2;
            this.txtAnswer.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(166, 128);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "Next";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(247, 128);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // frmLogin
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(334, 163);
            this.Controls.Add(this.lblOnlineID);
            this.Controls.Add(this.txtOnlineID);
            this.Controls.Add(this.lblPasscode);
            this.Controls.Add(this.txtPasscode);
            this.Controls.Add(this.lblQuestion);
            this.Controls.Add(this.txtAnswer);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PIC - Sign In";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmLogin_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblOnlineID;
        private System.Windows.Forms.TextBox txtOnlineID;
        private System.Windows.Forms.Label lblPasscode;
        private System.Windows.Forms.TextBox txtPasscode;
        private System.Windows.Forms.Label lblQuestion;
        private System.Windows.Forms.TextBox txtAnswer;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
