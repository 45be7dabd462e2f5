namespace LANNERIX.Client.Common.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase, global::LANNERIX.Client.Common.ISettings {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PracticeKey {
            get {
                return ((string)(this["PracticeKey"]));
            }
            set {
                this["PracticeKey"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastOnlineID {
            get {
                return ((string)(this["LastOnlineID"]));
            }
            set {
                this["LastOnlineID"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.Xml)]
        [global::System.Configuration.DefaultSettingValueAttribute("<ClientLoginInfoDictionary />")]
        public global::LANNERIX.Client.Common.ClientLoginInfoDictionary ClientLoginInfoDictionary {
            get {
                return ((global::LANNERIX.Client.Common.ClientLoginInfoDictionary)(this["ClientLoginInfoDictionary"]));
            }
            set {
                this["ClientLoginInfoDictionary"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpgradeOldSettings {
            get {
                return ((bool)(this["UpgradeOldSettings"]));
            }
            set {
                this["UpgradeOldSettings"] = value;
            }
        }
    }
}
