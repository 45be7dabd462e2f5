/*
 * Shows printed documents in a grid and sends the selected ones to the quaveZa website.
 * ShowDocuments and AddDocument wrap Document objects in DocumentInfo rows and pass them to
 * BindGridToDocuments. That method binds the grid and starts one background thread per row to wait
 * for processing; the thread ends in UpdateReferralProgress, which moves back to the UI thread to
 * refresh the row and the buttons. Each row's IsSelected is read in grid order by
 * GetSelectedDocuments and drives the header checkbox, the count label and which buttons are
 * enabled. The Refer and Upload actions combine the selected PDFs, post them through a generated
 * local HTML page, then may remove processed documents and close.
 */
#region Includes

using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Security.Principal;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.IO;
using System.Threading;

using LANNERIX.Client.Common;
using LANNERIX.Client.PIC.Business;
using LANNERIX.Client.PIC.Data;
using LANNERIX.Client.PIC.App.Properties;
using WS_PIC = LANNERIX.Client.PIC.Data.WS_PIC;

#endregion

namespace LANNERIX.Client.PIC.App
{
    public partial class frmMain : P2Form
    {
        #region Data Declarations

        /// <summary>
        /// Grid row model bound to gridPDF through the column DataPropertyNames (IsSelected,
        /// StatusImage, DocumentName, PageCount). It caches values from a Document, so the row only
        /// changes when UpdateFromDocument runs.
        /// </summary>
        private class DocumentInfo
        {
            // ***** Constants

            public enum DocumentStatus
            {
                /// <summary>
                /// Default status, shown with the animated loading image until the document's PDF
                /// or referral work finishes.
                /// </summary>
                Processing,
                /// <summary>
                /// Takes priority over the PDF states: a referral completed with info shows this
                /// status even when the PDF is also complete.
                /// </summary>
                HasPatient,
                HasFile,
                NoFile
            };

            // ***** Static member variables

            private static System.Drawing.Image _ImageProcessing = Properties.Resources.loading;

            // ***** Class read-only properties
            public static System.Drawing.Image ImageProcessing
            {
                // One shared image object is required: ImageAnimator is started and stopped on
                // this exact instance, and the frame callback only repaints cells still in
                // Processing.
                get { return _ImageProcessing; }
            }

            // ***** Instance member variables

            private Document _Document;
            /// <summary>
            /// Bound two-way to the checkbox column, so grid edits write it back once committed.
            /// </summary>
            private bool _IsSelected;
            /// <summary>
            /// Cached in UpdateFromDocument: the PDF's name, or the Document's name when that is
            /// empty.
            /// </summary>
            private string _DocumentName;
            private int _PageCount;
            private DocumentStatus _Status;

            // ***** Instance read-only properties

            public Document Document
            {
                get { return _Document; }
            }

            public bool IsSelected
            {
                get { return _IsSelected; }
                set { _IsSelected = value; }
            }

            public string DocumentName
            {
                get { return _DocumentName; }
            }

            public int PageCount
            {
                get { return _PageCount; }
            }

            public DocumentStatus Status
            {
                get { return _Status; }
            }

            public Image StatusImage
            {
                get 
                {
                    // Maps the cached status to its icon. Processing falls through to the shared
                    // animated image.
                    if (_Status == DocumentStatus.HasPatient) return Properties.Resources.status_haspatient;
                    if (_Status == DocumentStatus.HasFile) return Properties.Resources.status_hasfile;
                    if (_Status == DocumentStatus.NoFile) return Properties.Resources.status_nofile;
                    return _ImageProcessing;
                }
            }

            public bool CanViewPDF
            {
                // Read live from the PDF rather than from the cached status. It gates the View
                // button, the action cell's view icon and the Upload button.
                get { return _Document.PDF.PDFStatus == Business.PDFStatus.Completed; }
            }

            // ***** Constructors

            public DocumentInfo(Document doc)
            {
                _Document   = doc;
                // New rows start selected. ShowDocuments builds new wrappers each time, so after a
                // rebuild every remaining document is selected again.
                _IsSelected = true;
                UpdateFromDocument();
            }

            // ***** Instance methods

            public void UpdateFromDocument()
            {
                // Copies the current Document state into the cached fields. Until this runs again,
                // the grid keeps showing the values from the last call.
                _DocumentName = _Document.PDF.DocumentName;
                if (_DocumentName.Length == 0)
                    _DocumentName = _Document.DocumentName;
                _PageCount = _Document.PDF.PageCount;

                // The first match wins. Example: referral CompletedWithInfo with PDF Missing gives
                // HasPatient; referral not complete with PDF Completed gives HasFile; PDF Missing
                // gives NoFile; anything else gives Processing.
                if (_Document.PDF.Referral.ReferralStatus == Business.ReferralStatus.CompletedWithInfo)
                    _Status = DocumentInfo.DocumentStatus.HasPatient;
                else if (_Document.PDF.PDFStatus == Business.PDFStatus.Completed)
                    _Status = DocumentInfo.DocumentStatus.HasFile;
                else if (_Document.PDF.PDFStatus == Business.PDFStatus.Missing)
                    _Status = DocumentInfo.DocumentStatus.NoFile;
                else
                    _Status = DocumentInfo.DocumentStatus.Processing;
            }
        };

        // ***** Constants
        private const int                   kiColImage = 1;

        // ***** Data Members
        private List<DocumentInfo>          _DocumentInfoList = new List<DocumentInfo>();
        /// <summary>
        /// Guards _DocumentInfoList swaps in BindGridToDocuments against the animation callback's
        /// scan, and wraps document removal.
        /// </summary>
        private readonly object             _DocumentInfoLock = new object();

        /// <summary>
        /// Set in frmMain_Load from the server login's program options. It switches the Refer and
        /// Upload actions from opening a browser to the in-app service dialogs, and changes the
        /// button labels.
        /// </summary>
        bool                                _AllowReferralService = false;

        /// <summary>
        /// The two browser-mode descriptions are shown when the referral service is off. The two
        /// Service descriptions replace them when it is on.
        /// </summary>
        private const string                ksReferPatientDescription = "Open the quaveZa website and begin the process of referring this patient to a provider.";
        private const string                ksAddFileDescription      = "Open the quaveZa website and add the selected document(s) to an existing referral.";
        private const string                ksReferPatientServiceDescription = "Send to quaveZa for referral processing.";
        private const string                ksAddFileServiceDescription = "Send to quaveZa for attachment to an existing referral.";

        #endregion

        #region Control Creation & Maintenance

        public frmMain()
        {
            // Builds the designer controls. The grid is not bound to data until ShowDocuments or
            // AddDocument is called.
            InitializeComponent();
        }

        #endregion

        #region Event Overrides

        /// <summary>
        /// Frame tick from ImageAnimator for the loading image. Only the status cells of visible
        /// rows still in Processing are invalidated, so they repaint with the next frame. Example:
        /// the first displayed row is 3 and 4 rows are shown, counting partial ones, so rows 3 to 6
        /// are checked. With no rows, n is -1 and n2 is -1, so the loop does nothing.
        /// </summary>
        private void ImageAnimator_onFrameChanged(object sender, EventArgs e)
        {
            try
            {
                // Only on-screen rows are scanned, which keeps the cost of each frame independent
                // of the list length.
                int n         = gridPDF.FirstDisplayedScrollingRowIndex;
                int n2        = n + gridPDF.DisplayedRowCount(true);
                // Holds the lock so the list cannot be replaced by a rebind while it is indexed.
                lock (_DocumentInfoLock)
                {
                    for (int i = n; i < n2; i++)
                    {
                        // Column kiColImage (1) is the status image column, the second column
                        // added in the designer.
                        if (_DocumentInfoList[i].Status == DocumentInfo.DocumentStatus.Processing)
                            gridPDF.InvalidateCell(kiColImage, i);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Sets up the form once the login is known: it picks the service mode, starts the loading
        /// animation, sets the printer menu icon and title, and restores the two auto-options.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // The option name is compared as the string form of the enum value.
            _AllowReferralService = P2Program.ServerLoginInfo.SecurityResponse.ProgramOptionList.Contains(WS_PIC.ProgramOption.ReferralService.ToString());
            if (_AllowReferralService)
            {
                lblReferPatient.Text = ksReferPatientServiceDescription;
                lblAddFile.Text = ksAddFileServiceDescription;
            }

            // Bind the animation to an event
            ImageAnimator.Animate(frmMain.DocumentInfo.ImageProcessing, ImageAnimator_onFrameChanged);

            DateTime dtLoadStart = DateTime.Now;
            StringBuilder sbTimingLog = new StringBuilder();
            sbTimingLog.AppendFormat("frmMain.Load\r\n\tTop: {0:h:mm:ss.fffff}\r\n", DateTime.Now);

            // Makes the thread principal a WindowsPrincipal for code in this application domain
            // that checks roles.
            Thread.GetDomain().SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
            // For non-administrators, the printer menu gets the shield image, when one is
            // available.
            if (!P2Program.IsAdministrator)
            {
                Image imgShield = P2Program.Instance.ShieldIcon;
                if (imgShield != null)
                    this.mnuToolsPrinter.Image = imgShield;
            }

            if (P2Program.ServerLoginInfo != null)
            {
                this.Text = string.Format("{0} - {1}", P2Program.AppName, P2Program.ServerLoginInfo.SecurityResponse.UserName);
            }

            // Setting Checked raises the CheckedChanged handlers. Those save only when the value
            // differs from the setting, so restoring the values here causes no save.
            Properties.Settings settings = Properties.Settings.Default;
            this.chkAutoRemove.Checked      = settings.AutoRemoveAfterProcessing;
            this.chkAutoClose.Checked       = settings.AutoCloseAfterProcessing;
        }

        /// <summary>
        /// Stops the same animation started in Load, so frame callbacks end when the form closes.
        /// </summary>
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            ImageAnimator.StopAnimate(frmMain.DocumentInfo.ImageProcessing, ImageAnimator_onFrameChanged);

            // Ends the UI message loop only when no other form is still open.
            if (Application.OpenForms.Count == 0)
                Application.ExitThread();
        }

        /// <summary>
        /// If the login dialog succeeds, this form closes. What happens after that is left to the
        /// rest of the program.
        /// </summary>
        private void mnuFileLoginAs_Click(object sender, EventArgs e)
        {
            frmLogin frm = new frmLogin(false);
            if (frm.ShowDialog() == DialogResult.OK)
                this.Close();
        }

        private void mnuFileExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void mnuToolsPrinter_Click(object sender, EventArgs e)
        {
            // Delegates printer setup to Program with this form as owner.
            Program.ShowPrinterDialog(this);
        }

        private void mnuToolsOptions_Click(object sender, EventArgs e)
        {
            frmOptions frm = new frmOptions();
            frm.ShowDialog();
        }

        /// <summary>
        /// Opens the error log in Notepad, or shows a message when the file does not exist.
        /// </summary>
        private void mnuToolsOpenLog_Click(object sender, EventArgs e)
        {
            if (!File.Exists(ErrorLog.LogFilePath))
            {
                ShowInformationMessage("The log file does not exist.");
                return;
            }
            Process.Start("notepad.exe", ErrorLog.LogFilePath);
        }

        /// <summary>
        /// Asks for confirmation first. A failed delete is reported to the user and also written to
        /// the error log.
        /// </summary>
        private void mnuToolsDeleteLog_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to delete the log file?", AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                string path = ErrorLog.LogFilePath;
                try
                {
                    if (File.Exists(path))
                        File.Delete(path);
                }
                catch (Exception ex)
                {
                    ShowWarningMessage(string.Format("The log file ({0}) could not be deleted.", path));
                    ErrorLog.AddError(ErrorSeverity.DefectWarning, string.Format("The following error occurred when deleting the log file: {0}", ex.ToString()));
                }
            }
        }

        private void mnuHelpAbout_Click(object sender, EventArgs e)
        {
            frmAbout frm = new frmAbout();
            frm.ShowDialog();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Rebuilds every row from the full Document list, so row order and selection reset to the
        /// list's order and all rows are selected. Used after removals and when the form is first
        /// shown.
        /// </summary>
        public void ShowDocuments(bool fBringToFront)
        {
            if (fBringToFront)
            {
                Show();
                Activate();
            }

            // Each call creates new wrappers, so any old UI state on previous DocumentInfo objects
            // is discarded.
            List<DocumentInfo> lInfo = Document.GetDocumentList().ConvertAll(
                new Converter<Document, DocumentInfo>(
                    delegate(Document doc)
                    {
                        return new DocumentInfo(doc);
                    }));
            BindGridToDocuments(lInfo);
        }

        /// <summary>
        /// Single-document form of the overload below.
        /// </summary>
        public void AddDocument(Document doc)
        {
            P2Program.BringToFront(this.Handle);
            AddDocument(new List<Document>() { doc });
        }

        /// <summary>
        /// Appends new rows after the existing ones. The existing wrappers are reused, so their
        /// selection and order are kept.
        /// </summary>
        public void AddDocument(List<Document> lDocument)
        {
            P2Program.BringToFront(this.Handle);

            // Copies the list first, because BindGridToDocuments replaces _DocumentInfoList with
            // whatever list it is given.
            List<DocumentInfo> lInfo = new List<DocumentInfo>(_DocumentInfoList);
            lInfo.AddRange(lDocument.ConvertAll(
                    new Converter<Document, DocumentInfo>(
                        delegate(Document o)
                        {
                            return new DocumentInfo(o);
                        })));
            BindGridToDocuments(lInfo);
        }
        
        /// <summary>
        /// Makes lInfo the new bound list, then starts a progress thread for every row. This
        /// includes rows that were already shown, because every rebind (adds, moves, refreshes)
        /// starts threads for all rows again.
        /// </summary>
        private void BindGridToDocuments(List<DocumentInfo> lInfo)
        {
            lock (_DocumentInfoLock)
            {
                // Clearing the source first makes the grid drop its rows before binding the new
                // list, and under the lock the animation callback never sees a half-updated list.
                gridPDF.DataSource = null;
                gridPDF.DataSource = _DocumentInfoList = lInfo;
            }
            foreach (DocumentInfo di in lInfo)
            {
                Thread t = new Thread(new ParameterizedThreadStart(DisplayReferralProgressThread));
                t.Start(di);
            }
            // Refreshes the count and header checkbox, then the buttons, for the new list.
            UpdateSelectedCount();
            UpdateActionButtons();
        }

        private delegate void UpdateReferralProgressDelegate(DocumentInfo di);
        /// <summary>
        /// Runs on the UI thread. A call from a worker thread is queued with BeginInvoke and
        /// returns at once.
        /// </summary>
        private void UpdateReferralProgress(DocumentInfo di)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new UpdateReferralProgressDelegate(UpdateReferralProgress),
                    new object[] { di });
                return;
            }
            // Copies the finished state into the cached fields that the grid displays.
            di.UpdateFromDocument();
            int index = 0;
            // Finds the row by DocumentKey in the current data source. The worker may hold a
            // wrapper from an older list after a rebind, so matching by key still finds the
            // current row.
            foreach (DocumentInfo info in (List<DocumentInfo>)gridPDF.DataSource)
            {
                if (info.Document.DocumentKey == di.Document.DocumentKey)
                {
                    gridPDF.InvalidateRow(index);
                    break;
                }
                ++index;
            }

            // The new status can change which actions are allowed, so the buttons are
            // recalculated.
            UpdateActionButtons();
        }

        /// <summary>
        /// Worker thread body: waits for the document, its PDF and its referral to signal
        /// completion, then updates the row.
        /// </summary>
        private void DisplayReferralProgressThread(object o)
        {
            try
            {
                DocumentInfo di = o as DocumentInfo;
                if (o == null)
                    return;

                Document doc = di.Document;
                // The wait is limited by the ReferralProgressTimeoutSec setting. The result is
                // ignored, so after a timeout the row shows whatever state has been reached.
                WaitHandle.WaitAll(new WaitHandle[] { 
                    doc.CompletedEvent,
                    doc.PDF.CompletedEvent,
                    doc.PDF.Referral.CompletedEvent },
                    TimeSpan.FromSeconds(Properties.Settings.Default.ReferralProgressTimeoutSec));

                UpdateReferralProgress(di);
            }
            catch (Exception ex)
            {
                // Errors are logged instead of thrown, because an exception escaping a worker
                // thread would end the process.
                ErrorLog.AddError(ErrorSeverity.DefectException, string.Format("The following error occurred while displaying the referral progress: {0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Shows a warning when OpenPDF returns false.
        /// </summary>
        private void OpenPDF(PDF pdf)
        {
            if (!pdf.OpenPDF())
            {
                ShowWarningMessage("An error occurred while attempting to open the PDF attachment.");
            }
        }

        /// <summary>
        /// Writes a temporary HTML page that posts the login token, a UTC time key, its signature,
        /// the action and sActionInfo to AutoLoginUrl as soon as it loads. It then opens the page
        /// in the default browser or in a modal dialog. Returns true for the browser path, and true
        /// for the dialog path only when the dialog returns OK.
        /// </summary>
        private bool OpenHtmlPage(AutoLoginAction ala, string sActionInfo, bool fOpenInBrowser)
        {
            // A new GUID file name keeps pages from separate calls from overwriting each other in
            // the temp folder.
            string fileName = string.Format("{0}.htm", Guid.NewGuid().ToString("D"));
            string path     = Path.Combine(Path.GetTempPath(), fileName);

            string sUrl = Properties.Settings.Default.AutoLoginUrl;
            string sSecurityToken = P2Program.ServerLoginInfo.SecurityResponse.SecurityToken;
            // 14-digit UTC timestamp (year to second). It is signed together with the token in the
            // next line, and both are posted.
            string sTimeKey       = DateTime.UtcNow.ToString("yyyyMMddHHmmss");
            string sSignature64   = CryptoPrivate.Instance.GetSignature64(sSecurityToken, sTimeKey);
            string sStyle         = "font-family: Arial; font-size:12pt";
            string sMessage       = "Please wait while the quaveZa website loads...";
            // The dialog variants use a smaller, form-like style and a message that depends on the
            // action.
            if (!fOpenInBrowser)
            {
                sStyle = "font-family:Microsoft Sans Serif; font-size:9pt; background-color:#F0F0F0; padding:5px 10px; margin:0px";
                if (ala == AutoLoginAction.CreateReferralState) sMessage = "Creating referral summary...";
                else sMessage = "Loading...";
            }

            // String.Format placeholders {0}–{7} match the argument list below. Literal braces
            // would need doubling in this template.
            string sHtml = string.Format(@"
<!-- saved from url=(0028)https://www.referral.example -->
<html>
<body style=""{6}"">
<form id=""frm"" name=""frm"" method=""POST"" action=""{0}"">
	<input type=""hidden"" name=""SecurityToken"" value=""{1}"" />
	<input type=""hidden"" name=""TimeKey"" value=""{2}"" />
	<input type=""hidden"" name=""Signature64"" value=""{3}"" />
	<input type=""hidden"" name=""Action"" value=""{4}"" />
	<input type=""hidden"" name=""ActionInfo"" value=""{5}"" />
</form>
<div style=""text-align:center"">
	{7}
</div>
<script type=""text/javascript"">
var frm = document.getElementById(""frm"");
frm.submit();
</script>
</body>
</html>
",
                sUrl,               // {0}
                sSecurityToken,     // {1}
                sTimeKey,           // {2}
                sSignature64,       // {3}
                ala.ToString(),     // {4}
                sActionInfo,        // {5}
                sStyle,             // {6}
                sMessage);          // {7}

            // Save the HTML page locally
            using (StreamWriter writer = new StreamWriter(path, false))
            {
                writer.Write(sHtml);
            }

            // Open the HTML page
            if (fOpenInBrowser)
            {
                // Hands the .htm file to the shell, which opens it with the default handler.
                Process.Start(path);

                // Mark as temporary file, giving the Web browser 30 seconds to open it
                TemporaryFile.AddTemporaryFile(path, DateTime.Now.AddSeconds(30));
                // Registers the file with TemporaryFile with a time 30 seconds ahead, leaving the
                // browser time to read it.
                return true;
            }
            else
            {
                Form frm;
                // The referral service actions use frmReferralService. All other actions, such as
                // CreateReferralState, use frmConfirm. Both receive the page path.
                if (ala == AutoLoginAction.AddFileToReferral || ala == AutoLoginAction.CreateSecureFile)
                {
                    frmReferralService frmRef = new frmReferralService();
                    frmRef.Pathname = path;
                    frm = frmRef;
                }
                else
                {
                    frmConfirm frmConf = new frmConfirm();
                    frmConf.Pathname = path;
                    frm = frmConf;
                }
                DialogResult result = frm.ShowDialog();

                // Mark as temporary file
                TemporaryFile.AddTemporaryFile(path, DateTime.Now);
                // The dialog has already finished with the page, so it is registered as temporary
                // with the current time.
                return (result == DialogResult.OK);
            }
        }

        /// <summary>
        /// Refers the selected documents as one referral. It collects their PDFs, picks one
        /// extraction code, asks for confirmation when several documents carry patient details,
        /// builds the action string and opens it in the mode the settings allow.
        /// </summary>
        private void btnReferPatient_Click(object sender, EventArgs e)
        {
            int iPatientCount                   = 0;
            string sFirstExtractionCode         = string.Empty;
            List<PDF> lPDFS                     = new List<PDF>();
            bool        fCanSubmitReferral      = false;

            List<DocumentInfo> lInfo = GetSelectedDocuments();
            foreach (DocumentInfo info in lInfo)
            {
                PDF pdf                         = info.Document.PDF;
                lPDFS.Add(pdf);

                Referral referral               = pdf.Referral;
                // Waits for each referral in turn, so the worst case is the timeout multiplied by
                // the number of selected documents.
                referral.CompletedEvent.WaitOne(TimeSpan.FromSeconds(Properties.Settings.Default.ReferralProgressTimeoutSec));
                if (referral.ReferralStatus == Business.ReferralStatus.CompletedWithInfo)
                {
                    // Only the first code found is used. Example: with the service on, A is
                    // CompletedWithoutInfo and B is CompletedWithInfo. The code comes from A,
                    // iPatientCount is 1, and fCanSubmitReferral stays false because it is set
                    // only together with a first code taken from a with-info referral.
                    if (string.IsNullOrEmpty(sFirstExtractionCode))
                    {
                        sFirstExtractionCode    = referral.ExtractionCode;
                        fCanSubmitReferral      = referral.CanSubmitReferral;
                    }
                    iPatientCount++;
                }
                else if (_AllowReferralService &&
                         referral.ReferralStatus == Business.ReferralStatus.CompletedWithoutInfo &&
                         string.IsNullOrEmpty(sFirstExtractionCode))
                {
                    sFirstExtractionCode = referral.ExtractionCode;
                }
            }

            // Verify selections
            if (lPDFS.Count == 0 || sFirstExtractionCode.Length == 0)
            {
                // With no selection, or no extraction code from any selected referral, nothing is
                // sent.
                ShowWarningMessage("An error occurred while referring the patient.");
                return;
            }

            // Verify multiple documents are one referral
            if (iPatientCount > 1 &&
                DialogResult.No == MessageBox.Show(this,
                        "More than one of the selected documents contains patient demographics. " + 
                        "If you continue, the referral will be created using information from the first document containing patient demographics.\r\n\r\nAre you sure you want to combine all the selected documents together into one referral?",
                    AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                return;
            }

            // Encode the data
            string sState;
            // One document sends its extraction code directly. Several are merged in grid order
            // into one PDF, which is packed with the code into the action info.
            if (lPDFS.Count == 1)
                sState = sFirstExtractionCode;
            else
            {
                PDFContent pdfContent   = PDFContent.CreateNew(PDF.CombinePDFs(lPDFS), sFirstExtractionCode);
                sState = pdfContent.GetActionInfo();
            }

            bool fOpenResult;
            // Local review with CreateReferralState needs both a submittable referral and the
            // ReferralOpenLocal setting. Otherwise the service dialog is used when allowed, and
            // the browser as a last resort.
            if (fCanSubmitReferral && Properties.Settings.Default.ReferralOpenLocal)
            {
                fOpenResult = OpenHtmlPage(AutoLoginAction.CreateReferralState, sState, false);
            }
            else if (_AllowReferralService)
            {
                fOpenResult = OpenHtmlPage(AutoLoginAction.CreateSecureFile, sState, false);
            }
            else
            {
                fOpenResult = OpenHtmlPage(AutoLoginAction.CreateReferral, sState, true);
            }

            // Automatically clean-up selected documents (if option is enabled)
            if (fOpenResult)
                CleanupProcessedDocuments(lInfo);
        }

        /// <summary>
        /// Opens the website home page in the browser with no action info.
        /// </summary>
        private void btnOpenWebsite_Click(object sender, EventArgs e)
        {
            OpenHtmlPage(AutoLoginAction.GoToHomePage, string.Empty, true);
        }

        /// <summary>
        /// Runs only after a successful send. With auto-remove, the sent documents are removed and
        /// the grid is rebuilt. With auto-close and no documents left, the form closes and no
        /// rebuild happens. Example: auto-close on and auto-remove off closes only if the store was
        /// already empty.
        /// </summary>
        private void CleanupProcessedDocuments(List<DocumentInfo> lInfo)
        {
            bool fRebind = false;
            if (chkAutoRemove.Checked)
            {
                lock (_DocumentInfoLock)
                    Document.RemoveDocument(lInfo.ConvertAll<string>(o => o.Document.DocumentKey));
                fRebind = true;
            }
            if (chkAutoClose.Checked && Document.DocumentCount == 0)
            {
                fRebind = false;
                Close();
            }
            if (fRebind)
                ShowDocuments(false);
        }

        /// <summary>
        /// Uploads the selected documents as one combined PDF, named after the first selected
        /// document's PDF.
        /// </summary>
        private void btnAddFile_Click(object sender, EventArgs e)
        {
            string sFileName = string.Empty;
            List<PDF> lPDFS = new List<PDF>();

            List<DocumentInfo> lInfo = GetSelectedDocuments();
            foreach (DocumentInfo info in lInfo)
            {
                PDF pdf = info.Document.PDF;
                lPDFS.Add(pdf);
                if (sFileName.Length == 0)
                    sFileName = pdf.DocumentName;
            }

            // Verify selections
            if (lPDFS.Count == 0)
            {
                ShowWarningMessage("An error occurred while uploading the selected document(s).");
                return;
            }

            // Create state
            string sExtractionCode = string.Empty;
            // The extraction code is attached only for a single document whose referral completed
            // with info. Multiple documents always send an empty code.
            if (lPDFS.Count == 1)
            {
                Referral referral   = lPDFS[0].Referral;
                if (referral.ReferralStatus == Business.ReferralStatus.CompletedWithInfo)
                    sExtractionCode     = referral.ExtractionCode;
            }

            // Merged in grid order, which the move up and move down buttons change.
            byte[] data         = PDF.CombinePDFs(lPDFS);
            string sContentType = "application/pdf";
            string sState       = ReferralFileContent.CreateNew(string.Empty, sFileName, data, sContentType, sExtractionCode).GetActionInfo();

            // Go to website
            bool fOpenResult;
            // Service mode uses the AddFileToReferral dialog. Otherwise the browser opens with the
            // AddFile action.
            if (_AllowReferralService)
            {
                fOpenResult = OpenHtmlPage(AutoLoginAction.AddFileToReferral, sState, false);
            }
            else
            {
                fOpenResult = OpenHtmlPage(AutoLoginAction.AddFile, sState, true);
            }

            // Automatically clean-up selected documents (if option is enabled)
            if (fOpenResult)
                CleanupProcessedDocuments(lInfo);
        }

        /// <summary>
        /// Checkbox clicks commit the edit at once, so IsSelected is updated before the count and
        /// buttons are recalculated. Action cell clicks act on the button under the cursor, as last
        /// found by the cell's hover tracking.
        /// </summary>
        private void gridPDF_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewColumn column = gridPDF.Columns[e.ColumnIndex];
            if (column is DataGridViewCheckBoxColumn)
            {
                // Without the commit, the bound IsSelected would still hold the old value and the
                // count would lag one click behind.
                if (gridPDF.CurrentCell.IsInEditMode)
                {
                    gridPDF.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    UpdateSelectedCount();
                    UpdateActionButtons();
                }
            } 
            else if (column is DataGridViewActionButtonColumn)
            {
                // The row's bound item is the DocumentInfo that is viewed or moved.
                DataGridViewRow row = gridPDF.Rows[e.RowIndex];
                DataGridViewActionButtonCell cell = (DataGridViewActionButtonCell)row.Cells[e.ColumnIndex];
                DocumentInfo di = (DocumentInfo)row.DataBoundItem;
                if (cell.ActiveButtonIndex == DataGridViewActionButtonCell.ButtonIndex.View &&
                    cell.CanViewPDF)
                {
                    OpenPDF(di.Document.PDF);
                }
                else if (cell.ActiveButtonIndex == DataGridViewActionButtonCell.ButtonIndex.MoveUp &&
                         cell.CanMoveUp)
                {
                    // Moves the row up one place on a copy of the list, then rebinds. Example: row
                    // 2 of [A,B,C] gives [A,C,B].
                    int iRow = e.RowIndex;
                    if (iRow > 0)
                    {
                        List<DocumentInfo> lInfo = new List<DocumentInfo>(this._DocumentInfoList);
                        lInfo.RemoveAt(iRow);
                        lInfo.Insert(iRow-1, di);
                        BindGridToDocuments(lInfo);
                    }
                }
                else if (cell.ActiveButtonIndex == DataGridViewActionButtonCell.ButtonIndex.MoveDown &&
                         cell.CanMoveDown)
                {
                    // The mirror of move up, limited to rows before the last one.
                    List<DocumentInfo> lInfo = new List<DocumentInfo>(this._DocumentInfoList);
                    int iRow = e.RowIndex;
                    if (iRow < lInfo.Count-1)
                    {
                        lInfo.RemoveAt(iRow);
                        lInfo.Insert(iRow + 1, di);
                        BindGridToDocuments(lInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Collects the selected rows in current grid order. All combine and send actions rely on
        /// this order.
        /// </summary>
        private List<DocumentInfo> GetSelectedDocuments()
        {
            List<DocumentInfo> lInfo = new List<DocumentInfo>();
            foreach (DataGridViewRow row in gridPDF.Rows)
            {
                // Find selected items
                DocumentInfo info = (DocumentInfo)row.DataBoundItem;
                if (info.IsSelected)
                {
                    lInfo.Add(info);
                }
            }
            return lInfo;
        }

        /// <summary>
        /// Updates the label text (singular for exactly 1) and sets the header checkbox to match:
        /// none selected gives Unchecked, all gives Checked, some gives Indeterminate.
        /// </summary>
        protected void UpdateSelectedCount()
        {
            int iCount = GetSelectedDocuments().Count;
            if (iCount == 1)
                lblSelected.Text = "1 selected document";
            else
                lblSelected.Text = string.Format("{0} selected documents", iCount);
            if (iCount == 0)
            {
                // Changing CheckState raises chkHeader_CheckStateChanged. Every cell already
                // matches, so that handler changes no cells. Setting a state equal to the current
                // one raises no event, which stops the loop.
                chkHeader.CheckState = CheckState.Unchecked;
            }
            else if (iCount == _DocumentInfoList.Count)
            {
                chkHeader.CheckState = CheckState.Checked;
            }
            else
            {
                chkHeader.CheckState = CheckState.Indeterminate;
            }
        }

        /// <summary>
        /// Recomputes button enabling and the Refer label from the selected rows only. With nothing
        /// selected, every action button is disabled.
        /// </summary>
        protected void UpdateActionButtons()
        {
            bool fHasPatient = false;
            bool fCanSubmitReferral = false;
            bool fHasView = false;
            bool fHasDocument   = false;

            List<DocumentInfo> lInfo = GetSelectedDocuments();
            foreach (DocumentInfo info in lInfo)
            {
                if (info.Document.PDF.Referral.ReferralStatus == Business.ReferralStatus.CompletedWithInfo)
                {
                    fHasPatient = true;
                    // Overwritten for each with-info row, so the last such selected row decides
                    // the Review Referral label.
                    fCanSubmitReferral = info.Document.PDF.Referral.CanSubmitReferral;
                }
                if (info.CanViewPDF)
                    fHasView = true;

                fHasDocument = true;
            }

            // Update Refer Patient button
            if (_AllowReferralService)
            {
                btnReferPatient.Text = " Refer Patient";
                lblReferPatient.Text = ksReferPatientServiceDescription;
                // In service mode, Refer only needs a viewable PDF, because documents without
                // patient details can still be sent.
                btnReferPatient.Enabled = fHasView;
            }
            else
            {
                // In browser mode, Refer needs a selected document with patient details, and the
                // label changes when that referral can be submitted.
                if (fCanSubmitReferral)
                {
                    btnReferPatient.Text = " Review Referral";
                    lblReferPatient.Text = "Review and confirm your referral information.";
                }
                else
                {
                    btnReferPatient.Text = " Refer Patient";
                    lblReferPatient.Text = ksReferPatientDescription;
                }
                btnReferPatient.Enabled = fHasPatient;
            }

            // Update other buttons
            btnAddFile.Enabled = fHasView;
            btnRemoveSelected.Enabled = fHasDocument;
            btnViewSelected.Enabled = fHasView;
        }

        /// <summary>
        /// Merges the selected PDFs in grid order and opens the result through TemporaryFile as a
        /// pdf file.
        /// </summary>
        private void btnViewSelected_Click(object sender, EventArgs e)
        {
            List<PDF> lPDFS = new List<PDF>();
            List<DocumentInfo> lInfo = GetSelectedDocuments();
            foreach (DocumentInfo info in lInfo)
            {
                PDF pdf = info.Document.PDF;
                lPDFS.Add(pdf);
            }
            TemporaryFile.ViewFile(PDF.CombinePDFs(lPDFS), "pdf");
        }

        /// <summary>
        /// Applies the header state to every row. Indeterminate is ignored, because it is only set
        /// by UpdateSelectedCount to mirror a partial selection.
        /// </summary>
        private void chkHeader_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.chkHeader.CheckState == CheckState.Indeterminate)
                return;

            // Finds the first checkbox column instead of relying on a fixed index.
            int iColChecked     = -1;
            foreach (DataGridViewColumn column in gridPDF.Columns)
            {
                if (column is DataGridViewCheckBoxColumn)
                {
                    iColChecked = column.Index;
                    break;
                }
            }

            if (iColChecked == -1)
                return;

            bool fChecked = (chkHeader.CheckState == CheckState.Checked);
            foreach (DataGridViewRow row in gridPDF.Rows)
            {
                DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)row.Cells[iColChecked];
                // Writes only cells that differ, then recalculates the count and buttons once at
                // the end.
                if ((bool)cell.Value != fChecked)
                    cell.Value = fChecked;
            }

            UpdateSelectedCount();
            UpdateActionButtons();
        }

        /// <summary>
        /// Removes the selected documents after confirmation (count formatted with thousands
        /// separators), then rebuilds the grid, which selects all remaining rows again.
        /// </summary>
        private void btnRemoveSelected_Click(object sender, EventArgs e)
        {
            List<DocumentInfo> lInfo = GetSelectedDocuments();
            if (lInfo.Count == 0)
                return;

            string sMessage;
            if (lInfo.Count == 1)
                sMessage = "Are you sure you want to remove the selected document?";
            else
                sMessage = string.Format("Are you sure you want to remove the {0:#,##0} selected documents?", lInfo.Count);
            if (DialogResult.No == MessageBox.Show(this, sMessage, AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                return;

            lock (_DocumentInfoLock)
            {
                Document.RemoveDocument(lInfo.ConvertAll<string>(o => o.Document.DocumentKey));
            }
            ShowDocuments(false);
        }

        /// <summary>
        /// Saves the option only when it differs from the stored setting.
        /// </summary>
        private void chkAutoRemove_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings s = Properties.Settings.Default;
            if (s.AutoRemoveAfterProcessing != chkAutoRemove.Checked)
            {
                s.AutoRemoveAfterProcessing = chkAutoRemove.Checked;
                s.Save();
            }
        }

        /// <summary>
        /// Same save-on-change rule as the auto-remove option.
        /// </summary>
        private void chkAutoClose_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings s = Properties.Settings.Default;
            if (s.AutoCloseAfterProcessing != chkAutoClose.Checked)
            {
                s.AutoCloseAfterProcessing = chkAutoClose.Checked;
                s.Save();
            }
        }
        #endregion

        #region HeaderCheckBox Class

        /// <summary>
        /// Header checkbox that the user can only toggle between Checked and Unchecked.
        /// </summary>
        private class HeaderCheckBox : CheckBox
        {
            /// <summary>
            /// base.OnClick is not called, so the built-in state toggling and the Click event are
            /// skipped. A click on Unchecked or Indeterminate goes to Checked, and a click on
            /// Checked goes to Unchecked.
            /// </summary>
            protected override void OnClick(EventArgs e)
            {
                if (this.CheckState == CheckState.Checked)
                    this.CheckState = CheckState.Unchecked;
                else
                    this.CheckState = CheckState.Checked;
            }
        }

        #endregion

        #region DoubleBufferedDataGridView Class

        /// <summary>
        /// DoubleBuffered is protected on Control, so a subclass is needed to set it. This cuts
        /// flicker from the frequent cell redraws caused by the animation.
        /// </summary>
        private class DoubleBufferedDataGridView : DataGridView
        {
            public DoubleBufferedDataGridView()
            {
                this.DoubleBuffered = true;
            }
        }

        #endregion

        #region DataGridViewActionButtonColumn Class

        /// <summary>
        /// Makes every cell in the column a DataGridViewActionButtonCell, through the column's cell
        /// template.
        /// </summary>
        private class DataGridViewActionButtonColumn : DataGridViewButtonColumn
        {
            public DataGridViewActionButtonColumn()
            {
                this.CellTemplate   = new DataGridViewActionButtonCell();
            }
        }

        #endregion

        #region DataGridViewActionButtonCell Class

        /// <summary>
        /// Draws three buttons (view, move up, move down) in one cell and tracks which one is under
        /// the mouse. The click handler reads ActiveButtonIndex to decide what to do.
        /// </summary>
        private class DataGridViewActionButtonCell : DataGridViewButtonCell
        {
            public enum ButtonIndex { Unknown, View, MoveUp, MoveDown };

            /// <summary>
            /// Button size and spacing in pixels. A 16-pixel icon inset by 3 sits centred in a
            /// 22-pixel button.
            /// </summary>
            const int               kdxpButton  = 22;
            const int               kdypButton  = 22;
            const int               kdxpIcon    = 16;
            const int               kdypIcon    = 16;
            const int               kdxpSpacing = 1;

            /// <summary>
            /// Updated from hover events; Unknown when the cursor is over no button.
            /// </summary>
            ButtonIndex             _ActiveButtonIndex = ButtonIndex.Unknown;

            public ButtonIndex      ActiveButtonIndex { get { return _ActiveButtonIndex; } }

            /// <summary>
            /// Reads the row's DocumentInfo from the bound list by RowIndex, so it depends on the
            /// data source being a List of DocumentInfo.
            /// </summary>
            public bool             CanViewPDF  { get { return (this.DataGridView.DataSource as List<DocumentInfo>)[RowIndex].CanViewPDF; } }
            public bool             CanMoveUp   { get { return (RowIndex > 0); } }
            public bool             CanMoveDown { get { return (RowIndex < (DataGridView.Rows.Count-1)); } }

            public override object Clone()
            {
                return base.Clone();
            }

            /// <summary>
            /// Width for three buttons and three gaps: 3×1 + 3×22 = 69 pixels. Height follows the
            /// constraint.
            /// </summary>
            protected override Size GetPreferredSize(System.Drawing.Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex, Size constraintSize)
            {
                int dxpPreferredWidth = (3 * kdxpSpacing) + (3 * kdxpButton);
                return new Size(dxpPreferredWidth, constraintSize.Height);
            }

            /// <summary>
            /// Hit-tests the cursor against the three button rectangles. When the hovered button
            /// changes, the cell is repainted at once so the hot state follows the mouse.
            /// </summary>
            protected void CalculateActiveButtonIndex()
            {
                Rectangle rectView, rectMoveUp, rectMoveDown;
                CalculateButtonRectangles(out rectView, out rectMoveUp, out rectMoveDown);

                // The screen cursor position is converted to grid client coordinates, the same
                // space as GetCellDisplayRectangle.
                Point position = DataGridView.PointToClient(Cursor.Position);
                ButtonIndex newButtonIndex = ButtonIndex.Unknown;
                if (rectView.Contains(position))
                    newButtonIndex = ButtonIndex.View;
                else if (rectMoveUp.Contains(position))
                    newButtonIndex = ButtonIndex.MoveUp;
                else if (rectMoveDown.Contains(position))
                    newButtonIndex = ButtonIndex.MoveDown;

                if (newButtonIndex != _ActiveButtonIndex)
                {
                    DataGridView.InvalidateCell(this);
                    DataGridView.Update();
                    _ActiveButtonIndex = newButtonIndex;
                }
            }

            protected override void OnMouseEnter(int rowIndex)
            {
                // Each of the three mouse overrides recomputes the hover index. On leave the
                // cursor is outside every button, so the index goes back to Unknown.
                CalculateActiveButtonIndex();
                base.OnMouseEnter(rowIndex);
            }

            protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
            {
                CalculateActiveButtonIndex();
                base.OnMouseMove(e);
            }

            protected override void OnMouseLeave(int rowIndex)
            {
                CalculateActiveButtonIndex();
                base.OnMouseLeave(rowIndex);
            }

            /// <summary>
            /// Lays the buttons out left to right from the cell's inner rectangle. Height is
            /// vertically centred when taller than a button. Example: inner height 30 gives
            /// Inflate(0, (22−30)/2 = −4), so the height becomes 22 and the top moves down 4. The
            /// buttons then start at X, X+23 and X+46.
            /// </summary>
            protected void CalculateButtonRectangles(Rectangle rectCell, DataGridViewAdvancedBorderStyle advancedBorderStyle,
                out Rectangle rectView, out Rectangle rectMoveUp, out Rectangle rectMoveDown)
            {
                Rectangle stdPositionRectangle  = rectCell;
                Rectangle stdBorderRectangle    = this.BorderWidths(advancedBorderStyle);

                stdPositionRectangle.X      += stdBorderRectangle.X;
                stdPositionRectangle.Y      += stdBorderRectangle.Y;
                stdPositionRectangle.Height -= stdBorderRectangle.Height;
                stdPositionRectangle.Width  -= stdBorderRectangle.Width;

                if (stdPositionRectangle.Height > kdypButton)
                    stdPositionRectangle.Inflate(0, (kdypButton - stdPositionRectangle.Height) / 2);
 
                Size size       = new Size(kdxpButton, kdypButton);
                rectView        =new Rectangle(new Point(stdPositionRectangle.Left, stdPositionRectangle.Top), size);
                rectMoveUp      =new Rectangle(new Point(rectView.Right + kdxpSpacing, rectView.Top), size);
                rectMoveDown    =new Rectangle(new Point(rectMoveUp.Right + kdxpSpacing, rectMoveUp.Top), size);
            }

            /// <summary>
            /// Hit-test version: rebuilds the cell rectangle from the grid and uses a border style
            /// with only right and bottom borders, so the rectangles pass through the same layout
            /// as in Paint.
            /// </summary>
            protected void CalculateButtonRectangles(out Rectangle rectView, out Rectangle rectMoveUp, out Rectangle rectMoveDown)
            {
                DataGridViewAdvancedBorderStyle aStyle = this.DataGridView.AdvancedCellBorderStyle;
                DataGridViewAdvancedBorderStyle currentCellAdvancedBorderStyle = new DataGridViewAdvancedBorderStyle();
                currentCellAdvancedBorderStyle.Left     = DataGridViewAdvancedCellBorderStyle.None;
                currentCellAdvancedBorderStyle.Top      = DataGridViewAdvancedCellBorderStyle.None;
                currentCellAdvancedBorderStyle.Right    = aStyle.Right;
                currentCellAdvancedBorderStyle.Bottom   = aStyle.Bottom;

                Rectangle rectCell = this.DataGridView.GetCellDisplayRectangle(this.ColumnIndex, this.RowIndex, false);
                CalculateButtonRectangles(rectCell, currentCellAdvancedBorderStyle, out rectView, out rectMoveUp, out rectMoveDown);
            }
            
            /// <summary>
            /// Disabled buttons never show the hot or pressed state. For enabled buttons, the state
            /// comes from the live cursor and left mouse button, not from _ActiveButtonIndex.
            /// </summary>
            protected void PaintButton(Graphics graphics, Rectangle rectButton, bool fIsEnabled, Image imgEnabled, Image imgDisabled)
            {
                PushButtonState state = fIsEnabled ? PushButtonState.Normal : PushButtonState.Disabled;
                if (fIsEnabled && rectButton.Contains(DataGridView.PointToClient(Cursor.Position)))
                {
                    if (Control.MouseButtons == MouseButtons.Left)
                        state = PushButtonState.Pressed;
                    else
                        state = PushButtonState.Hot;
                }

                ButtonRenderer.DrawButton(graphics, rectButton, state);
                int iconMarginLeft = 3;
                int iconMarginTop  = 3;
                Rectangle rectImage = new Rectangle(rectButton.Left + iconMarginLeft, rectButton.Top + iconMarginTop, kdxpIcon, kdypIcon);
                graphics.DrawImage(fIsEnabled ? imgEnabled : imgDisabled, rectImage);
            }

            /// <summary>
            /// Replaces the standard button drawing completely: it draws the background and border
            /// when requested, then the three buttons, each enabled according to its Can property.
            /// </summary>
            protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
            {
                // Paint Background
                if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
                {
                    using (SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor))
                    {
                        graphics.FillRectangle(cellBackground, cellBounds);
                    }
                }

                // Paint Border
                if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
                {
                    PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
                }

                // Calculate the position of the buttons
                Rectangle rectView, rectMoveUp, rectMoveDown;
                CalculateButtonRectangles(cellBounds, advancedBorderStyle, out rectView, out rectMoveUp, out rectMoveDown);

                // Paint the buttons
                PaintButton(graphics, rectView, CanViewPDF, Properties.Resources.action_view_enabled, Properties.Resources.action_view_disabled);
                // Move up is disabled on the first row and move down on the last, matching the
                // click handler's bounds checks.
                PaintButton(graphics, rectMoveUp, CanMoveUp, Properties.Resources.action_moveup_enabled, Properties.Resources.action_moveup_disabled);
                PaintButton(graphics, rectMoveDown, CanMoveDown, Properties.Resources.action_movedown_enabled, Properties.Resources.action_movedown_disabled);
            }
        }

        #endregion
    }
}
