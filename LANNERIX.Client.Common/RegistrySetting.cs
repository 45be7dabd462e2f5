using System.Drawing;
using Microsoft.Win32;

namespace LANNERIX.Client.Common
{
	/// <summary>
	/// Values kept in the current user's registry so that another process of the program (such as
	/// the elevated printer setup) can read them.
	/// </summary>
	public class RegistrySetting
	{
		private const string ksRootKey = @"Software\LANNERIX\PIC";

		public class PrinterDialog
		{
			private const string ksKey = ksRootKey + @"\PrinterDialog";
			private const string ksCenterX = "CenterX";
			private const string ksCenterY = "CenterY";
			private const string ksCommandPath = "CommandPath";

			/// <summary>
			/// Saves the centre of the form that opens the printer dialog, so the dialog can
			/// centre itself on it.
			/// </summary>
			public static void SaveFormCenterLocation(P2Form frm)
			{
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ksKey))
				{
					key.SetValue(ksCenterX, frm.Left + frm.Width / 2);
					key.SetValue(ksCenterY, frm.Top + frm.Height / 2);
				}
			}

			/// <summary>
			/// Returns the saved centre, or Point.Empty when none was saved.
			/// </summary>
			public static Point LoadFormCenterLocation()
			{
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ksKey))
				{
					if (key == null || key.GetValue(ksCenterX) == null)
					{
						return Point.Empty;
					}
					return new Point((int)key.GetValue(ksCenterX), (int)key.GetValue(ksCenterY));
				}
			}

			public static void SaveCommandPath(string sCommandPath)
			{
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ksKey))
				{
					key.SetValue(ksCommandPath, sCommandPath);
				}
			}

			/// <summary>
			/// Returns the saved path of the program, or an empty string when none was saved.
			/// </summary>
			public static string LoadCommandPath()
			{
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ksKey))
				{
					return (key == null) ? string.Empty : (string)key.GetValue(ksCommandPath, string.Empty);
				}
			}
		}
	}
}
