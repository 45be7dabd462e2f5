namespace LANNERIX.Client.PIC.App
{
    partial class frmPrintDriver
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
            this.lblMonitor = new System.Windows.Forms.Label();
            this.lblMonitorStatus = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblPortStatus = new System.Windows.Forms.Label();
            this.lblDriver = new System.Windows.Forms.Label();
            this.lblDriverStatus = new System.Windows.Forms.Label();
            this.lblPicPrinter = new System.Windows.Forms.Label();
            this.lblPicPrinterStatus = new System.Windows.Forms.Label();
            this.lblRedirectedPrinter = new System.Windows.Forms.Label();
            this.lblRedirectedPrinterStatus = new System.Windows.Forms.Label();
            this.btnInstall = new System.Windows.Forms.Button();
            this.btnUninstall = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMonitor
            // 
            this.lblMonitor.Location = new System.Drawing.Point(12, 12);
            this.lblMonitor.Name = "lblMonitor";
            this.lblMonitor.Size = new System.Drawing.Size(150, 15);
            this.lblMonitor.Text = "Port monitor:";
            // 
            // lblMonitorStatus
            // 
            this.lblMonitorStatus.Location = new System.Drawing.Point(168, 12);
            this.lblMonitorStatus.Name = "lblMonitorStatus";
            this.lblMonitorStatus.Size = new System.Drawing.Size(174, 15);
            // 
            // lblPort
            // 
            this.lblPort.Location = new System.Drawing.Point(12, 34);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(150, 15);
            this.lblPort.Text = "Printer port:";
            // 
            // lblPortStatus
            // 
            this.lblPortStatus.Location = new System.Drawing.Point(168, 34);
            this.lblPortStatus.Name = "lblPortStatus";
            this.lblPortStatus.Size = new System.Drawing.Size(174, 15);
            // 
            // lblDriver
            // 
            this.lblDriver.Location = new System.Drawing.Point(12, 56);
            this.lblDriver.Name = "lblDriver";
            this.lblDriver.Size = new System.Drawing.Size(150, 15);
            this.lblDriver.Text = "Printer driver:";
            // 
            // lblDriverStatus
            // 
            this.lblDriverStatus.Location = new System.Drawing.Point(168, 56);
            this.lblDriverStatus.Name = "lblDriverStatus";
            this.lblDriverStatus.Size = new System.Drawing.Size(174, 15);
            // 
            // lblPicPrinter
            // 
            this.lblPicPrinter.Location = new System.Drawing.Point(12, 78);
            this.lblPicPrinter.Name = "lblPicPrinter";
            this.lblPicPrinter.Size = new System.Drawing.Size(150, 15);
            this.lblPicPrinter.Text = "Point of Care printer:";
            // 
            // lblPicPrinterStatus
            // 
            this.lblPicPrinterStatus.Location = new System.Drawing.Point(168, 78);
            this.lblPicPrinterStatus.Name = "lblPicPrinterStatus";
            this.lblPicPrinterStatus.Size = new System.Drawing.Size(174, 15);
            // 
            // lblRedirectedPrinter
            // 
            this.lblRedirectedPrinter.Location = new System.Drawing.Point(12, 100);
            this.lblRedirectedPrinter.Name = "lblRedirectedPrinter";
            this.lblRedirectedPrinter.Size = new System.Drawing.Size(150, 15);
            this.lblRedirectedPrinter.Text = "Redirected printer:";
            // 
            // lblRedirectedPrinterStatus
            // 
            this.lblRedirectedPrinterStatus.Location = new System.Drawing.Point(168, 100);
            this.lblRedirectedPrinterStatus.Name = "lblRedirectedPrinterStatus";
            this.lblRedirectedPrinterStatus.Size = new System.Drawing.Size(174, 15);
            // 
            // btnInstall
            // 
            this.btnInstall.Location = new System.Drawing.Point(105, 126);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(75, 23);
            this.btnInstall.TabIndex = 0;
            this.btnInstall.Text = "Install";
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // btnUninstall
            // 
            this.btnUninstall.Location = new System.Drawing.Point(186, 126);
            this.btnUninstall.Name = "btnUninstall";
            this.btnUninstall.Size = new System.Drawing.Size(75, 23);
            this.btnUninstall.TabIndex = 1;
            this.btnUninstall.Text = "Uninstall";
            this.btnUninstall.Click += new System.EventHandler(this.btnUninstall_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(267, 126);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            // 
            // frmPrintDriver
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(354, 161);
            this.Controls.Add(this.lblMonitor);
            this.Controls.Add(this.lblMonitorStatus);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.lblPortStatus);
            this.Controls.Add(this.lblDriver);
            this.Controls.Add(this.lblDriverStatus);
            this.Controls.Add(this.lblPicPrinter);
            this.Controls.Add(this.lblPicPrinterStatus);
            this.Controls.Add(this.lblRedirectedPrinter);
            this.Controls.Add(this.lblRedirectedPrinterStatus);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.btnUninstall);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPrintDriver";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PIC - Printer Setup";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblMonitor;
        private System.Windows.Forms.Label lblMonitorStatus;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Label lblPortStatus;
        private System.Windows.Forms.Label lblDriver;
        private System.Windows.Forms.Label lblDriverStatus;
        private System.Windows.Forms.Label lblPicPrinter;
        private System.Windows.Forms.Label lblPicPrinterStatus;
        private System.Windows.Forms.Label lblRedirectedPrinter;
        private System.Windows.Forms.Label lblRedirectedPrinterStatus;
        private System.Windows.Forms.Button btnInstall;
        private System.Windows.Forms.Button btnUninstall;
        private System.Windows.Forms.Button btnClose;
    }
}
