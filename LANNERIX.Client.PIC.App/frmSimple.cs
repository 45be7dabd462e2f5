using System.Windows.Forms;
using LANNERIX.Client.Common;

namespace LANNERIX.Client.PIC.App
{
    /// <summary>
    /// Shown while nobody is signed in.
    /// </summary>
    public partial class frmSimple : P2Form
    {
        public frmSimple()
        {
            InitializeComponent();
        }

        private void frmSimple_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The message loop ends only when no other form is still open.
            if (Application.OpenForms.Count == 0)
                Application.ExitThread();
        }
    }
}
