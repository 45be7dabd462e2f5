namespace LANNERIX.Client.Common.Properties
{
	internal sealed partial class Settings
	{
		/// <summary>
		/// The login dictionary is changed in place, so it is assigned again before saving; a
		/// settings provider that writes only assigned values (Mono's) then stores it too.
		/// </summary>
		public override void Save()
		{
			this["ClientLoginInfoDictionary"] = this.ClientLoginInfoDictionary;
			base.Save();
		}
	}
}
