/*
 * Lets the user pick an installed printer other than the redirected one, and sends a captured
 * print job's PostScript to it. Print waits until the document's capture has finished, then reads
 * its PostScript file. A printer that supports PostScript gets the bytes directly; any other
 * printer gets them through the overload given PDF.GhostscriptFolder. Closing the form removes the
 * document when the constructor asked for it, and ends the message loop once no form is left open.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using LANNERIX.Client.Common;
using LANNERIX.Client.PIC.Business;
using LANNERIX.Client.PIC.Printer;

namespace LANNERIX.Client.PIC.App
{
    /// <summary>
    /// Forwards a job printed to the redirected printer to a printer the user chooses.
    /// </summary>
    public partial class frmForwardToPrinter : P2Form
    {
        private Document _Document;
        private bool _RemoveDocumentOnClose;

        public frmForwardToPrinter(Document doc, bool fRemoveDocumentOnClose)
        {
            InitializeComponent();
            _Document = doc;
            _RemoveDocumentOnClose = fRemoveDocumentOnClose;
        }

        private void frmForwardToPrinter_Load(object sender, EventArgs e)
        {
            // The redirected printer itself is left out, so a job is never sent back to it.
            string sRedirectedPrinter = Config.GetPrinterName(PrinterSource.RedirectedPrinter);
            foreach (string sPrinter in PrinterSettings.InstalledPrinters)
            {
                if (!sPrinter.Equals(sRedirectedPrinter, StringComparison.OrdinalIgnoreCase))
                    cboPrinter.Items.Add(sPrinter);
            }
            // Preselects the system default printer; if that name is not in the list, nothing is
            // selected and Print asks for a choice.
            cboPrinter.SelectedItem = new PrinterSettings().PrinterName;
        }

        private void btnForward_Click(object sender, EventArgs e)
        {
            string sPrinter = cboPrinter.SelectedItem as string;
            if (sPrinter == null)
            {
                ShowWarningMessage("Please choose a printer.");
                return;
            }

            Cursor = Cursors.WaitCursor;
            try
            {
                // The PostScript is complete once the print monitor's pipe has been read.
                _Document.CompletedEvent.WaitOne();
                // WaitOne has no timeout, so the UI thread blocks until capture ends; any status
                // other than Completed returns here with the form still open.
                if (_Document.DocumentStatus != DocumentStatus.Completed)
                {
                    ShowWarningMessage("The printed document could not be read.");
                    return;
                }

                byte[] rgbPostScript = File.ReadAllBytes(_Document.PostscriptPathname);
                // Only the Ghostscript overload's false result is turned into a warning here;
                // exceptions from either path reach the catch below.
                if (Print.DoesPrinterSupportPostScript(sPrinter))
                {
                    Print.PrintDocument(sPrinter, _Document.DocumentName, rgbPostScript);
                }
                else if (!Print.PrintDocument(PDF.GhostscriptFolder, sPrinter, _Document.DocumentName, rgbPostScript))
                {
                    ShowWarningMessage(string.Format("The document could not be forwarded to {0}.", sPrinter));
                    return;
                }
                // Closing only after success leaves the form open after any warning, so another
                // printer can be tried.
                Close();
            }
            catch (Exception ex)
            {
                ShowWarningMessage(string.Format("The document could not be forwarded to {0}.", sPrinter));
                ErrorLog.AddError(ErrorSeverity.Error, string.Format("The following error occurred while forwarding the document: {0}", ex.ToString()));
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmForwardToPrinter_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every way of closing, including Cancel and the title bar, so the document is
            // removed whether or not it was forwarded.
            if (_RemoveDocumentOnClose)
                Document.RemoveDocument(_Document.DocumentKey);

            // The message loop ends only when no other form is still open.
            if (Application.OpenForms.Count == 0)
                Application.ExitThread();
        }
    }
}
