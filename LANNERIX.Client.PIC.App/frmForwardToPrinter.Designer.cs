namespace LANNERIX.Client.PIC.App
{
    partial class frmForwardToPrinter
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
            this.lblPrinter = new System.Windows.Forms.Label();
            this.cboPrinter = new System.Windows.Forms.ComboBox();
            this.btnForward = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPrinter
            // 
            this.lblPrinter.Location = new System.Drawing.Point(12, 12);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Size = new System.Drawing.Size(330, 15);
            this.lblPrinter.Text = "Forward the printed document to:";
            // 
            // cboPrinter
            // 
            this.cboPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPrinter.Location = new System.Drawing.Point(12, 32);
            this.cboPrinter.Name = "cboPrinter";
            this.cboPrinter.Size = new System.Drawing.Size(330, 21);
            this.cboPrinter.TabIndex = 0;
            // 
            // btnForward
            // 
            this.btnForward.Location = new System.Drawing.Point(186, 66);
            this.btnForward.Name = "btnForward";
            this.btnForward.Size = new System.Drawing.Size(75, 23);
            this.btnForward.TabIndex = 1;
            this.btnForward.Text = "Print";
            this.btnForward.Click += new System.EventHandler(this.btnForward_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(267, 66);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmForwardToPrinter
            // 
            this.AcceptButton = this.btnForward;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(354, 101);
            this.Controls.Add(this.lblPrinter);
            this.Controls.Add(this.cboPrinter);
            this.Controls.Add(this.btnForward);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmForwardToPrinter";
            this.Text = "PIC - Forward to Printer";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmForwardToPrinter_FormClosed);
            this.Load += new System.EventHandler(this.frmForwardToPrinter_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblPrinter;
        private System.Windows.Forms.ComboBox cboPrinter;
        private System.Windows.Forms.Button btnForward;
        private System.Windows.Forms.Button btnCancel;
    }
}
