using System.Configuration;

namespace LANNERIX.Client.Common
{
	/// <summary>
	/// The members of a settings class that Settings.CheckForPreviousVersion reads; an
	/// ApplicationSettingsBase with an UpgradeOldSettings setting provides them all.
	/// </summary>
	public interface ISettings
	{
		bool UpgradeOldSettings { get; set; }
		SettingsPropertyCollection Properties { get; }
		SettingsPropertyValueCollection PropertyValues { get; }
		object GetPreviousVersion(string propertyName);
		void Save();
	}
}
