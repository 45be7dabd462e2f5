using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace LANNERIX.Client.Common
{
	/// <summary>
	/// An enhanced form to be used by LANNERIX Windows forms
	/// </summary>
	public class P2Form : System.Windows.Forms.Form
	{
		private FormSettings _FormSettings;
		private bool _SavePositionSetting;

		public FormSettings FormSettings
		{
			get
			{
				if (_FormSettings == null)
				{
					_FormSettings = new FormSettings(this);
				}
				return _FormSettings;
			}
		}

		public bool SavePositionSetting
		{
			get { return _SavePositionSetting; }
			set { _SavePositionSetting = value; }
		}

		/// <summary>
		/// Creator for LANNERIX Windows forms
		/// </summary>
		public P2Form()
			: base()
		{
			// Every form gets the application icon at construction time.
			this.Icon = P2Program.MainIcon;
		}

		protected string AppName
		{
			get { return P2Program.AppName; }
		}

		/// <summary>
		/// Displays an informational message using the application caption and informational icon
		/// </summary>
		/// <param name="text">Informational message text</param>
		public void ShowInformationMessage(string text)
		{
			ShowInformationMessage(this, text);
		}
		/// <summary>
		/// Displays an informational message using the application caption and informational icon
		/// </summary>
		/// <param name="owner">Owner of the form</param>
		/// <param name="text">Informational message text</param>
		public void ShowInformationMessage(IWin32Window owner, string text)
		{
			MessageBox.Show(owner, text, this.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Displays an exclamation message using the application caption and exclamation warning icon
		/// </summary>
		/// <param name="text">Warning message</param>
		public void ShowExclamationMessage(string text)
		{
			ShowExclamationMessage(this, text);
		}
		/// <summary>
		/// Displays an exclamation message using the application caption and exclamation warning icon
		/// </summary>
		/// <param name="owner">Owner of the form</param>
		/// <param name="text">Warning message</param>
		public void ShowExclamationMessage(IWin32Window owner, string text)
		{
			MessageBox.Show(owner, text, this.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Displays a warning message using the application caption and exclamation warning icon
		/// </summary>
		/// <param name="text">Warning message</param>
		public void ShowWarningMessage(string text)
		{
			ShowWarningMessage(this, text);
		}
		/// <summary>
		/// Displays a warning message using the application caption and exclamation warning icon
		/// </summary>
		/// <param name="owner">Owner of the form</param>
		/// <param name="text">Warning message</param>
		public void ShowWarningMessage(IWin32Window owner, string text)
		{
			MessageBox.Show(owner, text, this.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		protected override void OnLoad(EventArgs e)
		{
			// Saved bounds are applied before base.OnLoad, so Load handlers already see the
			// restored size and location.
			if (_SavePositionSetting)
			{
				this.FormSettings.Load(this);
			}
			base.OnLoad(e);
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			if (_SavePositionSetting)
			{
				// Position is saved during closing, while the window's bounds are still valid.
				this.FormSettings.Save(this);
			}
			base.OnClosing(e);
		}

		/// <summary>
		/// Set the given form to the give point if it's fully visible within the working area of a screen
		/// </summary>
		/// <param name="form">the form object</param>
		/// <param name="pt">the desktop location</param>
		public static void SetFormLocation(Form form, Point pt)
		{
			SetFormLocation(form, pt, Size.Empty);
		}

		/// <summary>
		/// Set the given form to the give point if it's fully visible within the working area of a screen
		/// </summary>
		/// <param name="form">the form object</param>
		/// <param name="pt">the desktop location</param>
		/// <param name="szTarget">Size of the form</param>
		public static void SetFormLocation(Form form, Point pt, Size szTarget)
		{
			// An empty point means no position was saved, so the form keeps its default location.
			if (!pt.IsEmpty)
			{
				Rectangle rect = GetWorkingArea();
				Size sizeToUse = szTarget.IsEmpty ? form.Size : szTarget;
				// Only the title bar strip at pt is tested. The form is moved if any part of its
				// caption overlaps the combined screen area, so the user can still drag it.
				Rectangle rectTitle = new Rectangle(pt, new Size(sizeToUse.Width, SystemInformation.CaptionHeight));

				if (rect.IntersectsWith(rectTitle))
				{
					form.DesktopLocation = pt;
				}
			}
		}

		/// <summary>
		/// Returns the bounding box of all screens' working areas. Gaps between monitors count as
		/// inside, e.g. screens (0,0,1920,1040) and (1920,0,1280,984) give (0,0,3200,1040).
		/// </summary>
		private static Rectangle GetWorkingArea()
		{
			int nTop; int nBottom; int nLeft; int nRight;

			// Starts from inverted extremes so the first screen sets all four edges.
			nTop = nLeft = int.MaxValue;
			nBottom = nRight = int.MinValue;

			foreach (Screen screen in Screen.AllScreens)
			{
				Rectangle rect = screen.WorkingArea;

				if (rect.Bottom < nTop)
					nTop = rect.Bottom;
				if (rect.Bottom > nBottom)
					nBottom = rect.Bottom;

				if (rect.Top < nTop)
					nTop = rect.Top;
				if (rect.Top > nBottom)
					nBottom = rect.Top;

				if (rect.Left < nLeft)
					nLeft = rect.Left;
				if (rect.Left > nRight)
					nRight = rect.Left;

				if (rect.Right < nLeft)
					nLeft = rect.Right;
				if (rect.Right > nRight)
					nRight = rect.Right;
			}
			return new Rectangle(nLeft, nTop, nRight - nLeft, nBottom - nTop);
		}
	}
}
