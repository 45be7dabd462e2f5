using System.Configuration;
using System.Windows.Forms;
using System.Drawing;

namespace LANNERIX.Client.Common
{
	/// <summary>
	/// Provides application settings storage for a form.
	/// </summary>
	public class FormSettings : ApplicationSettingsBase
	{
		/// <summary>
		/// Initializes a new instance of the FormSettings class.
		/// </summary>
		/// <param name="target">The Form is the target for TargetedPropertyInfo instances.</param>
		public FormSettings(Form target) : this(target.GetType().ToString())
		{
		}

		/// <summary>
		/// Initializes a new instance of the FormSettings class with specified settings key.
		/// </summary>
		/// <param name="sSettingsKey">The key designating storage identity.</param>
		public FormSettings(string sSettingsKey) : base(sSettingsKey)
		{
		}

		/// <summary>
		/// The last location of the window.
		/// </summary>
		[UserScopedSetting()]
		public Point Position
		{
			get
			{
				object o = this["Position"];

				if (o == null)
				{
					return Point.Empty;
				}
				else
				{
					return (Point)o;
				}
			}
			set
			{
				this["Position"] = value;
			}
		}

		/// <summary>
		/// Last size of the window.
		/// </summary>
		[UserScopedSetting()]
		public Size Size
		{
			get
			{
				object o = this["Size"];

				if (o == null)
				{
					return Size.Empty;
				}
				else
				{
					return (Size)o;
				}
			}
			set
			{
				this["Size"] = value;
			}
		}

		/// <summary>
		/// Last state of form
		/// </summary>
		[UserScopedSetting]
		public FormWindowState State
		{
			get
			{
				object o = this["State"];

				if (o == null)
				{
					return FormWindowState.Normal;
				}
				else
				{
					return (FormWindowState)o;
				}
			}
			set
			{
				this["State"] = value;
			}
		}

		/// <summary>
		/// Saves the FormSettings to the target form.
		/// </summary>
		/// <param name="target">The form is target of TargetedPropertyInfo instances.</param>
		public void Save(Form target)
		{
			// When maximized or minimized, RestoreBounds holds the normal bounds, so restoring
			// never brings back a maximized or minimized size as the normal one.
			if (target.WindowState == FormWindowState.Normal)
			{
				this.Position = target.DesktopLocation;
				this.Size = target.Size;
			}
			else
			{
				this.Position = target.RestoreBounds.Location;
				this.Size = target.RestoreBounds.Size;
			}

			// Don't save Minimized state.
			if (target.WindowState == FormWindowState.Minimized)
			{
				// A minimized state is saved as Normal so the form never reopens minimized.
				this.State = FormWindowState.Normal;
			}
			else
			{
				this.State = target.WindowState;
			}
			this.Save();
		}

		/// <summary>
		/// Loads the saved FormSettings to the specified form.
		/// </summary>
		/// <param name="target">The form is target of TargetedPropertyInfo instances.</param>
		public void Load(Form target)
		{
			// The location is checked against the saved size before the size is applied.
			P2Form.SetFormLocation(target, this.Position, this.Size);

			// Load last size
			if (!this.Size.IsEmpty)
			{
				target.Size = this.Size;
			}

			// Load last state
			target.WindowState = this.State;
		}
	}
}
