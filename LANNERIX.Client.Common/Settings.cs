using System;
using System.Windows.Forms;
using System.Configuration;

using LANNERIX.Client.Common.Properties;

namespace LANNERIX.Client.Common
{
	/// <summary>
	/// Settings wrapper.
	/// </summary>
	public class Settings
	{
		/// <summary>
		/// Copies the user scoped settings saved by the previous version into the current settings.
		/// </summary>
		/// <param name="settings"></param>
		public static void CheckForPreviousVersion(ISettings settings)
		{
			// UpgradeOldSettings is expected true in fresh settings storage. The copy runs once
			// and then clears the flag.
			if (settings.UpgradeOldSettings)
			{
				foreach (SettingsProperty prop in settings.Properties)
				{
					// Do not bother with this property.
					if (prop.Name == "UpgradeOldSettings")
					{
						continue;
					}

					// Get only the properties that are user scoped.
					bool fUserScoped = false;

					// Application scoped values come from configuration, so only user scoped
					// values are carried over.
					foreach (object attribute in prop.Attributes.Values)
					{
						if (attribute is UserScopedSettingAttribute)
						{
							fUserScoped = true;
							break;
						}
					}

					// Skip on to the next property.
					if (!fUserScoped)
					{
						continue;
					}
					object prevValue = settings.GetPreviousVersion(prop.Name);

					// This means that the value was not saved in the previous version.
					if (prevValue == null)
					{
						// Skip on to the next property.
						continue;
					}
					object currentValue = settings.PropertyValues[prop.Name].PropertyValue;

					// Writes only when the values differ or there is no current value, leaving
					// equal values untouched.
					if ((currentValue == null) || (!currentValue.Equals(prevValue)))
					{
						settings.PropertyValues[prop.Name].PropertyValue = prevValue;
					}
				}

				// Show that we've done the upgrade.
				settings.UpgradeOldSettings = false;
				// Saves once after all properties are copied, together with the cleared flag, so
				// the upgrade does not run again.
				settings.Save();
			}
		}

		public static string TypeName
		{
			get { return typeof(Client.Common.Properties.Settings).FullName; }
		}


		public static string ApplicationKey
		{
			get { return P2Program.ApplicationKey; }
		}

		public static string PracticeKey
		{
			get { return LANNERIX.Client.Common.Properties.Settings.Default.PracticeKey; }
			set
			{
				// Saves only on a real change, avoiding a write of the user settings file on every
				// assignment.
				if (PracticeKey != value)
				{
                    LANNERIX.Client.Common.Properties.Settings.Default.PracticeKey = value;
                    LANNERIX.Client.Common.Properties.Settings.Default.Save();
				}
			}
		}

		public static string LastOnlineID
		{
			get { return LANNERIX.Client.Common.Properties.Settings.Default.LastOnlineID; }
			set
			{
				// Same rule as PracticeKey: an unchanged value is not saved again.
				if (LastOnlineID != value)
				{
                    LANNERIX.Client.Common.Properties.Settings.Default.LastOnlineID = value;
                    LANNERIX.Client.Common.Properties.Settings.Default.Save();
				}
			}
		}
	} // class Settings
} // namespace
