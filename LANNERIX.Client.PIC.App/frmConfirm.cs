using System;
using LANNERIX.Client.Common;

namespace LANNERIX.Client.PIC.App
{
    /// <summary>
    /// Shows the local auto-post page that creates the referral summary on the website; the user confirms it.
    /// </summary>
    public partial class frmConfirm : P2Form
    {
        private string _Pathname = string.Empty;

        /// <summary>
        /// The local HTML page that posts to the website.
        /// </summary>
        public string Pathname
        {
            get { return _Pathname; }
            set { _Pathname = value; }
        }

        public frmConfirm()
        {
            InitializeComponent();
        }

        private void frmConfirm_Load(object sender, EventArgs e)
        {
            webBrowser.Navigate(_Pathname);
        }
    }
}
