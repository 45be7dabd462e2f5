/*
 * Reports whether each of five printer parts is installed, and installs or removes them as an
 * ordered chain that stops at the first failed step. Every run, whether it failed or not, ends by
 * refreshing the five status labels from Config, so after a partial run the window shows what is
 * actually in place.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LANNERIX.Client.Common;
using LANNERIX.Client.PIC.Printer;

namespace LANNERIX.Client.PIC.App
{
    /// <summary>
    /// The printer setup: shows which parts are installed and installs or removes them all.
    /// </summary>
    public partial class frmPrintDriver : P2Form
    {
        public frmPrintDriver()
        {
            InitializeComponent();

            // Centred on the window that opened the setup, where it saved its centre.
            Point ptCenter = RegistrySetting.PrinterDialog.LoadFormCenterLocation();
            // An empty point means no centre was saved, so the designer's centre-screen placement
            // is kept.
            if (!ptCenter.IsEmpty)
            {
                this.StartPosition = FormStartPosition.Manual;
                // Subtracting half the size puts the form's middle on the saved point; for
                // example, a centre of (500, 400) and a 360 by 190 form give a top-left corner of
                // (320, 305).
                this.Location = new Point(ptCenter.X - this.Width / 2, ptCenter.Y - this.Height / 2);
            }
            UpdateStatus();
        }

        private void UpdateStatus()
        {
            lblMonitorStatus.Text = GetStatusText(Config.IsMonitorInstalled);
            lblPortStatus.Text = GetStatusText(Config.IsPortInstalled);
            lblDriverStatus.Text = GetStatusText(Config.IsPrinterDriverInstalled);
            lblPicPrinterStatus.Text = GetStatusText(Config.IsPicPrinterInstalled);
            lblRedirectedPrinterStatus.Text = GetStatusText(Config.IsRedirectedPrinterInstalled);
        }

        private static string GetStatusText(bool fInstalled)
        {
            return fInstalled ? "Installed" : "Not installed";
        }

        /// <summary>
        /// Runs the steps in order and stops at the first that fails, showing why.
        /// </summary>
        private void RunSteps(string sAction, params Func<bool>[] rgSteps)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                foreach (Func<bool> step in rgSteps)
                {
                    if (!step())
                    {
                        ShowWarningMessage(string.Format("An error occurred while {0} the printer: {1}", sAction, Config.LastError));
                        break;
                    }
                }
            }
            finally
            {
                // Done in finally so that an exception thrown by a step still resets the cursor
                // and refreshes the status.
                Cursor = Cursors.Default;
                UpdateStatus();
            }
        }

        private void btnInstall_Click(object sender, EventArgs e)
        {
            RunSteps("installing", Config.AddMonitor, Config.AddPort, Config.UpdateRegistryInfo, Config.AddPrinterDriver, Config.AddPicPrinter, Config.AddRedirectedPrinter);
        }

        private void btnUninstall_Click(object sender, EventArgs e)
        {
            // Removal runs in the reverse of the install order, and DeletePort also receives this
            // window's handle.
            RunSteps("removing", Config.DeleteRedirectedPrinter, Config.DeletePicPrinter, Config.DeletePrinterDriver, () => Config.DeletePort(this.Handle), Config.DeleteMonitor);
        }
    }
}
