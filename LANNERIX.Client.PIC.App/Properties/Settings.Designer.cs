namespace LANNERIX.Client.PIC.App.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoLogin {
            get {
                return ((bool)(this["AutoLogin"]));
            }
            set {
                this["AutoLogin"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoRemoveAfterProcessing {
            get {
                return ((bool)(this["AutoRemoveAfterProcessing"]));
            }
            set {
                this["AutoRemoveAfterProcessing"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoCloseAfterProcessing {
            get {
                return ((bool)(this["AutoCloseAfterProcessing"]));
            }
            set {
                this["AutoCloseAfterProcessing"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReferralOpenLocal {
            get {
                return ((bool)(this["ReferralOpenLocal"]));
            }
            set {
                this["ReferralOpenLocal"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public int ReferralProgressTimeoutSec {
            get {
                return ((int)(this["ReferralProgressTimeoutSec"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.referral.example/AutoLogin.aspx")]
        public string AutoLoginUrl {
            get {
                return ((string)(this["AutoLoginUrl"]));
            }
        }
    }
}
