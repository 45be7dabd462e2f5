/*
 * About dialog whose label shows the program name, then this form's assembly version below it.
 */
using LANNERIX.Client.Common;

namespace LANNERIX.Client.PIC.App
{
    public partial class frmAbout : P2Form
    {
        public frmAbout()
        {
            InitializeComponent();
            lblAbout.Text = string.Format("{0}\r\nVersion {1}", AppName, GetType().Assembly.GetName().Version);
        }
    }
}
