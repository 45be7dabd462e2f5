using System;
using System.Windows.Forms;
using LANNERIX.Client.Common;

namespace LANNERIX.Client.PIC.App
{
    /// <summary>
    /// Signs a user in: the online ID and passcode bring the service's challenge question, whose
    /// answer completes the sign-in.
    /// </summary>
    public partial class frmLogin : P2Form
    {
        /// <summary>
        /// When set, a successful sign-in shows the program's initial form; otherwise the caller
        /// goes on from the OK result.
        /// </summary>
        private bool _ShowInitialForm;
        private ChallengeInfo _ChallengeInfo = null;

        public frmLogin() : this(true)
        {
        }

        public frmLogin(bool fShowInitialForm)
        {
            InitializeComponent();
            _ShowInitialForm = fShowInitialForm;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (_ChallengeInfo == null)
                {
                    if (txtOnlineID.Text.Trim().Length == 0 || txtPasscode.Text.Length == 0)
                    {
                        ShowWarningMessage("Please enter your online ID and passcode.");
                        return;
                    }
                    _ChallengeInfo = ChallengeInfo.CreateNew(txtOnlineID.Text.Trim(), txtPasscode.Text);
                    if (_ChallengeInfo == null)
                    {
                        ShowWarningMessage("The online ID or passcode is not correct.");
                        return;
                    }

                    // The second step: the service's question and its answer.
                    lblQuestion.Text = _ChallengeInfo.ChallengeResponse.ChallengeQuestion;
                    lblQuestion.Visible = txtAnswer.Visible = true;
                    txtOnlineID.Enabled = txtPasscode.Enabled = false;
                    btnOK.Text = "Sign In";
                    txtAnswer.Focus();
                    return;
                }

                if (txtAnswer.Text.Trim().Length == 0)
                {
                    ShowWarningMessage("Please answer the question.");
                    return;
                }
                ServerLoginInfo sli = ServerLoginInfo.GetInfo(_ChallengeInfo, txtAnswer.Text.Trim());
                if (sli == null)
                {
                    ShowWarningMessage("The answer is not correct.");
                    return;
                }

                if (_ShowInitialForm)
                {
                    P2Program.ShowInitialForm(sli);
                }
                this.DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowWarningMessage("An error occurred while signing in.");
                ErrorLog.AddError(ErrorSeverity.Error, string.Format("The following error occurred while signing in: {0}", ex.ToString()));
            }
        }

        private void frmLogin_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The message loop ends only when no other form is still open.
            if (Application.OpenForms.Count == 0)
                Application.ExitThread();
        }
    }
}
