/*
 * Starts the desktop client and routes print jobs passed on its command line. Main sets global
 * security options and hands a Program to the shared base runner, whose Run override either opens
 * the printer-install dialog or starts a single-instance host. The first launch handles its
 * command line in app_Startup and then runs a form-less message loop; later launches forward their
 * command line through StartupNextInstance to that running instance. Each parsed Document goes to
 * a forwarding form when it targets the redirected printer, and otherwise to AddDocument, which
 * picks a login path before ShowInitialForm opens the main or simple form.
 */
using Microsoft.VisualBasic.ApplicationServices;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LANNERIX.Client.Common;
using LANNERIX.Client.PIC.App.Properties;
using LANNERIX.Client.PIC.Business;
using LANNERIX.Client.PIC.Business.Security;
using LANNERIX.Client.Common.Security;
using LANNERIX.Client.PIC.Printer;

namespace LANNERIX.Client.PIC.App
{
    /// <summary>
    /// Application entry point that supplies the app name, icon and key to the shared base and
    /// manages the process-wide form instances.
    /// </summary>
    public class Program : LANNERIX.Client.Common.P2Program
    {
        /// <summary>
        /// Returned by both GetAppName and GetApplicationKey.
        /// </summary>
        public const string AppKey = "PIC";
        /// <summary>
        /// Matched as a case-insensitive substring anywhere in the raw process command line, not as
        /// a separate parsed argument.
        /// </summary>
        private const string InstallPrinterCommandLine = "-installprinter";

        /// <summary>
        /// Created on first need and reused, so repeated ShowInitialForm calls show the same
        /// window.
        /// </summary>
        private frmSimple _SimpleForm = null;
        private frmMain _MainForm = null;

        /// <summary>
        /// Each process gets its own value: 32 hex digits without hyphens, because of the "N"
        /// format.
        /// </summary>
        private string _LaunchingApplicationKey = Guid.NewGuid().ToString("N");

        [STAThread()]
        static void Main()
        {
            // Set before any web service is loaded, so every later HTTPS connection in the process
            // negotiates TLS 1.2.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            try
            {
                // Installed before the base runner starts, so any security lookup made during
                // startup uses this implementation.
                LANNERIX.Client.Common.SecurityService.Instance = new LANNERIX.Client.PIC.Business.Security.SecurityService();

                // Must run before any window is created; WinForms throws if a window already
                // exists.
                Application.SetCompatibleTextRenderingDefault(false);

                // Run for a single instance.
                P2Program.RunApplication(new Program());
            }
            catch (Exception ex)
            {
                // Last-resort handler that shows the full exception text, including the stack
                // trace.
                MessageBox.Show("Application error: " + ex.ToString());
            }
        }

        protected override void Run()
        {
            // Handled before the single-instance host is created, so the elevated process started
            // by ShowPrinterDialog shows the driver dialog itself instead of handing its command
            // line to an instance that is already running.
            if (this.CheckForPrinterSetup() == true)
            {
                return;
            }

            // Named cross-process event keyed by this run's fresh GUID. The GUID also travels in
            // the command line, so the instance that takes over sets it once it has read the print
            // job, or at once when there is none; Run then stops waiting rather than sitting out
            // the full timeout.
            using (EventWaitHandle waitHandle = new EventWaitHandle(false, EventResetMode.ManualReset, _LaunchingApplicationKey))
            {
                // A fresh host is built on each launch; only the first process raises Startup, and
                // later ones raise StartupNextInstance in that first process.
                SingleInstanceApplication app = new SingleInstanceApplication();
                app.Startup += this.app_Startup;
                app.StartupNextInstance += this.app_StartupNextInstance;

                // Start the application.
                app.Run(Document.CreateCommandLineArgs(_LaunchingApplicationKey));

                // Returns as soon as the event is signalled or after five minutes. The false
                // result on timeout is ignored, so either way Run just finishes.
                waitHandle.WaitOne(TimeSpan.FromMinutes(5), false);
            }
        }

        /// <summary>
        /// Runs only in the first instance. It does the whole startup inside this handler and
        /// blocks in Application.Run until the message loop ends.
        /// </summary>
        private void app_Startup(object sender, StartupEventArgs e)
        {
            // Prevent the default application from running.
            e.Cancel = true;

            // The start time and string builder collect per-step elapsed milliseconds, written as
            // one Normal-severity log entry near the end.
            DateTime start = DateTime.Now;
            StringBuilder sb = new StringBuilder();

            try
            {
                // Opens the same named event that Run created, using the shared key, and signals
                // it before any document is parsed.
                using (EventWaitHandle waitHandle = new EventWaitHandle(false, EventResetMode.ManualReset, _LaunchingApplicationKey))
                {
                    waitHandle.Set();
                }

                sb.AppendFormat("Program.Run\r\n\tTop: {0:h:mm:ss.fffff}\r\n", DateTime.Now);

                Document doc = Document.ProcessConsoleInput(e.CommandLine);
                sb.AppendFormat("\tAfter Document.ProcessConsoleInput: {0:h:mm:ss.fffff} ({1})\r\n", DateTime.Now, DateTime.Now.Subtract(start).TotalMilliseconds);

                CryptoPrivate.Preload();
                sb.AppendFormat("\tAfter CryptoPrivate.Preload: {0:h:mm:ss.fffff} ({1})\r\n", DateTime.Now, DateTime.Now.Subtract(start).TotalMilliseconds);

                LANNERIX.Client.PIC.Data.Preload.LoadWebService();
                sb.AppendFormat("\tAfter LoadWebService: {0:h:mm:ss.fffff} ({1})\r\n", DateTime.Now, DateTime.Now.Subtract(start).TotalMilliseconds);

                // Check if we have a practice key.
                if (ClientLoginInfo.HasPracticeKey == false)
                {
                    // Cancelling the practice key dialog returns at once, which skips the timing
                    // log, the message loop and Document.RemoveAll.
                    if (new frmPracticeKey().ShowDialog() != DialogResult.OK)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                sb.AppendFormat("\tAfter HasPracticeKey: {0:h:mm:ss.fffff} ({1})\r\n", DateTime.Now, DateTime.Now.Subtract(start).TotalMilliseconds);


                // If a document was not created, then just show the empty PIC form.
                if (doc.DocumentStatus == DocumentStatus.Missing)
                {
                    ShowInitialForm(null);
                }
                else if (doc.PrinterName.Equals(Config.GetPrinterName(PrinterSource.RedirectedPrinter), StringComparison.OrdinalIgnoreCase) == true)
                {
                    frmForwardToPrinter frm = new frmForwardToPrinter(doc, true);
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.Show();
                }
                else
                {
                    AddDocument(doc);
                }
            }
            catch (Exception ex)
            {
                // On any initialization failure the empty form is still shown, so the user has a
                // window before the warning appears.
                ShowInitialForm(null);
                MessageBox.Show("An error occurred while initializing the PIC.", P2Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                ErrorLog.AddError(ErrorSeverity.Critical, string.Format("The following error occurred while initializing the PIC: {0}", ex.ToString()));
            }

            sb.AppendFormat("\tEnd: {0:h:mm:ss.fffff} ({1})", DateTime.Now, DateTime.Now.Subtract(start).TotalMilliseconds);
            ErrorLog.AddError(ErrorSeverity.Normal, sb.ToString());

            // Runs a message loop with no main form, so it lasts until the application exits
            // explicitly, not when a particular form closes.
            Application.Run();

            // Runs only after the message loop ends, so documents are cleared once at shutdown.
            Document.RemoveAll();
        }

        private void app_StartupNextInstance(object sender, StartupNextInstanceEventArgs e)
        {
            // Bring the running application to the front to make it clear that it was already running.
            e.BringToForeground = true;

            // The forwarded command line comes from a later launch and carries that launch's own
            // key.
            Document doc = Document.ProcessConsoleInput(e.CommandLine);

            // If a document was not created, then just show the empty PIC form.
            if (doc.DocumentStatus != DocumentStatus.Missing)
            {
                if (doc.PrinterName.Equals(Config.GetPrinterName(PrinterSource.RedirectedPrinter), StringComparison.OrdinalIgnoreCase) == true)
                {
                    frmForwardToPrinter frm = new frmForwardToPrinter(doc, true);
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.Show();
                }
                else
                {
                    AddDocument(doc);
                }
            }
        }

        private bool CheckForPrinterSetup()
        {
            // Returning false lets Run continue with normal single-instance startup.
            if (Environment.CommandLine.IndexOf(InstallPrinterCommandLine, StringComparison.OrdinalIgnoreCase) == -1)
            {
                return false;
            }

            frmPrintDriver frm = new frmPrintDriver();
            // Shown modally; Run then returns without starting the single-instance host.
            frm.ShowDialog();
            return true;
        }

        protected override string GetAppName()
        {
            return AppKey;
        }

        protected override System.Drawing.Icon GetMainIcon()
        {
            return Resources.star;
        }
        protected override string GetApplicationKey()
        {
            return AppKey;
        }

        protected override void ShowInitialForm()
        {
            if (P2Program.ServerLoginInfo != null)
            {
                // The update dialog applies only when logged in and the server reports a version
                // that fails the check; the method then stops without showing any other form.
                if (P2Program.IsValidVersion(P2Program.ServerLoginInfo.SecurityResponse.ApplicationVersion) == false)
                {
                    frmUpdate frmUpdate = new frmUpdate();
                    frmUpdate.ShowDialog();
                    return;
                }
            }

            if (P2Program.ServerLoginInfo != null)
            {
                if (_MainForm == null)
                {
                    _MainForm = new frmMain();
                }

                // After the main form is shown, the simple form is closed so only one of the two
                // stays on screen.
                _MainForm.ShowDocuments(fBringToFront: true);

                if (_SimpleForm != null)
                {
                    _SimpleForm.Close();
                }
            }
            else
            {
                if (_SimpleForm == null)
                {
                    _SimpleForm = new frmSimple();
                }
                _SimpleForm.Show();
            }
        }

        /// <summary>
        /// Picks a login path: no saved login opens frmLogin; auto-login that returns no server
        /// info also opens frmLogin; a successful auto-login opens the initial form; otherwise
        /// frmLoginLastUser opens with the saved details. All forms are modeless.
        /// </summary>
        public static void AddDocument(Document doc)
        {
            DateTime start = DateTime.Now;
            StringBuilder sb = new StringBuilder();

            try
            {
                sb.AppendFormat("Program.AddDocument\r\n\tTop: {0:h:mm:ss.fffff}\r\n", DateTime.Now);

                // Get the last info that used to login.
                ClientLoginInfo info = ClientLoginInfo.GetLastClientLoginInfo();

                sb.AppendFormat("\tAfter GetLastClientLoginInfo: {0:h:mm:ss.fffff} ({1})\r\n", DateTime.Now, DateTime.Now.Subtract(start).TotalMilliseconds);

                // Check if a login user has been saved.
                if (info == null)
                {
                    frmLogin frm = new frmLogin();
                    frm.Show();
                }
                else if (Properties.Settings.Default.AutoLogin == true)
                {
                    // Attempt to login with the saved information.
                    ServerLoginInfo loginInfo = ServerLoginInfo.GetInfo(info);

                    sb.AppendFormat("\tAfter ServerLoginInfo.GetInfo: {0:h:mm:ss.fffff} ({1})\r\n", DateTime.Now, DateTime.Now.Subtract(start).TotalMilliseconds);

                    if (loginInfo == null)
                    {
                        frmLogin frm = new frmLogin();
                        frm.Show();
                    }
                    else
                    {
                        ShowInitialForm(loginInfo);
                    }
                }
                else
                {
                    frmLoginLastUser frm = new frmLoginLastUser(info);
                    frm.Show();
                }
            }
            catch (Exception ex)
            {
                // A failure anywhere in the login path falls back to the initial form with no
                // login info, then warns the user and writes a Critical log entry.
                Program.ShowInitialForm(null);
                MessageBox.Show("An error occurred while connecting to the quaveZa web application.", Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                ErrorLog.AddError(ErrorSeverity.Critical, string.Format("The following error occurred while connecting to the quaveZa web application: {0}", ex.ToString()));
            }

            // Runs after the try/catch, so the timing entry is logged on both success and failure.
            sb.AppendFormat("\tEnd: {0:h:mm:ss.fffff} ({1})", DateTime.Now, DateTime.Now.Subtract(start).TotalMilliseconds);
            ErrorLog.AddError(ErrorSeverity.Normal, sb.ToString());
        }

        /// <summary>
        /// Relaunches this same executable elevated with the printer-install switch and blocks the
        /// caller until that process exits.
        /// </summary>
        public static void ShowPrinterDialog(P2Form frmParent)
        {
            string location = Assembly.GetEntryAssembly().Location;
            string folder = System.IO.Path.GetDirectoryName(location);

            if (System.IO.File.Exists(location) == false)
            {
                frmParent.ShowWarningMessage(string.Format("The application ({0}) to configure the printer could not be found.", location));
                return;
            }

            ProcessStartInfo psi = new ProcessStartInfo();
            // Shell execute is required for the "runas" verb to take effect.
            psi.UseShellExecute = true;
            psi.WorkingDirectory = folder;
            psi.FileName = location;
            psi.Arguments = Program.InstallPrinterCommandLine;

            // Ensure the client is running as an admin so that it can install a new printer.
            psi.Verb = "runas";

            // Both values are saved to the registry before the elevated process starts.
            RegistrySetting.PrinterDialog.SaveFormCenterLocation(frmParent);
            RegistrySetting.PrinterDialog.SaveCommandPath(location);

            psi.ErrorDialog = true;
            // Any launch error dialog from the shell is owned by the parent form.
            psi.ErrorDialogParentHandle = frmParent.Handle;

            try
            {
                // WaitForExit blocks the calling UI thread until the printer-install process
                // closes.
                using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(psi))
                    process.WaitForExit();
            }
            catch { }
        }
    }

    /// <summary>
    /// With IsSingleInstance on, a later launch passes its command line to the running instance and
    /// ends its own startup there.
    /// </summary>
    public class SingleInstanceApplication : WindowsFormsApplicationBase
    {
        public SingleInstanceApplication()
        {
            base.IsSingleInstance = true;
            base.EnableVisualStyles = true;
        }
    }
}
