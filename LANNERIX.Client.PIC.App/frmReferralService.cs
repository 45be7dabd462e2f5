using System;
using LANNERIX.Client.Common;

namespace LANNERIX.Client.PIC.App
{
    /// <summary>
    /// Shows the local auto-post page that sends the documents to the referral service; the user closes it when done.
    /// </summary>
    public partial class frmReferralService : P2Form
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

        public frmReferralService()
        {
            InitializeComponent();
        }

        private void frmReferralService_Load(object sender, EventArgs e)
        {
            webBrowser.Navigate(_Pathname);
        }
    }
}
