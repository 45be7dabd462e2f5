using System;
using System.Windows.Forms;
using LANNERIX.Client.Common;

namespace LANNERIX.Client.PIC.App
{
    /// <summary>
    /// Asks for the practice key on a first run; the key is kept only once the service accepts it.
    /// </summary>
    public partial class frmPracticeKey : P2Form
    {
        public frmPracticeKey()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string sPracticeKey = txtPracticeKey.Text.Trim();

            if (sPracticeKey.Length == 0)
            {
                ShowWarningMessage("Please enter the practice key.");
                return;
            }
            if (!ServerLoginInfo.IsValidPracticeKey(sPracticeKey))
            {
                ShowWarningMessage("The practice key was not accepted. Please check it and try again.");
                return;
            }

            LANNERIX.Client.Common.Settings.PracticeKey = sPracticeKey;
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
