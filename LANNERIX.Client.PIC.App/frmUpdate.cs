/*
 * Explains that the running build is too old and offers the download. The constructor reads the
 * version record from the stored server login response and shows it beside this assembly's
 * version. The button hands the update address to the shell; if that fails, the error is shown to
 * the user and logged rather than thrown.
 */
using System;
using System.Diagnostics;
using LANNERIX.Client.Common;
using LANNERIX.Client.Common.Security;

namespace LANNERIX.Client.PIC.App
{
    /// <summary>
    /// Tells the user that this version is no longer supported, and where the update is.
    /// </summary>
    public partial class frmUpdate : P2Form
    {
        private IApplicationVersion _ApplicationVersion;

        public frmUpdate()
        {
            InitializeComponent();
            // The login response must already be stored before this form is built, or this line
            // throws.
            _ApplicationVersion = P2Program.ServerLoginInfo.SecurityResponse.ApplicationVersion;
            lblMessage.Text = string.Format(
                "This version of the PIC ({0}) is no longer supported.\r\n\r\nRequired version: {1}\r\nLatest version: {2}",
                GetType().Assembly.GetName().Version, _ApplicationVersion.RequiredVersion, _ApplicationVersion.LatestVersion);
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(_ApplicationVersion.UpdateURL);
            }
            catch (Exception ex)
            {
                ShowWarningMessage(string.Format("The update ({0}) could not be opened.", _ApplicationVersion.UpdateURL));
                ErrorLog.AddError(ErrorSeverity.Warning, string.Format("The following error occurred while opening the update: {0}", ex.ToString()));
            }
        }
    }
}
