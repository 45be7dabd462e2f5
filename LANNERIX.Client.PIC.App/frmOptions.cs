/*
 * Shows two user settings as check boxes, read from the application settings when the form is
 * built and written back only on OK; Cancel closes with nothing stored.
 */
using System;
using System.Windows.Forms;
using LANNERIX.Client.Common;

namespace LANNERIX.Client.PIC.App
{
    /// <summary>
    /// The user settings that no other window sets.
    /// </summary>
    public partial class frmOptions : P2Form
    {
        public frmOptions()
        {
            InitializeComponent();
            Properties.Settings settings = Properties.Settings.Default;
            chkAutoLogin.Checked = settings.AutoLogin;
            chkReferralOpenLocal.Checked = settings.ReferralOpenLocal;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Properties.Settings settings = Properties.Settings.Default;
            settings.AutoLogin = chkAutoLogin.Checked;
            settings.ReferralOpenLocal = chkReferralOpenLocal.Checked;
            // Save keeps the new values for later runs; without it they would last only for this
            // session.
            settings.Save();
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
