using System;
using System.Windows.Forms;
using LANNERIX.Client.Common;

namespace LANNERIX.Client.PIC.App
{
    /// <summary>
    /// Offers to sign in again as the user saved from the last sign-in, or as another user.
    /// </summary>
    public partial class frmLoginLastUser : P2Form
    {
        private ClientLoginInfo _ClientLoginInfo;

        public frmLoginLastUser(ClientLoginInfo info)
        {
            InitializeComponent();
            _ClientLoginInfo = info;
            lblUser.Text = string.Format("Sign in as {0}?", info.OnlineID);
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // A saved token that the service refuses falls back to the full sign-in.
            ServerLoginInfo sli = ServerLoginInfo.GetInfo(_ClientLoginInfo);
            if (sli == null)
            {
                new frmLogin().Show();
            }
            else
            {
                P2Program.ShowInitialForm(sli);
            }
            Close();
        }

        private void btnOtherUser_Click(object sender, EventArgs e)
        {
            new frmLogin().Show();
            Close();
        }

        private void frmLoginLastUser_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The message loop ends only when no other form is still open.
            if (Application.OpenForms.Count == 0)
                Application.ExitThread();
        }
    }
}
