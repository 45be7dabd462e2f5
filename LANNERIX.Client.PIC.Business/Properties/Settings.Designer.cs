namespace LANNERIX.Client.PIC.Business.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ghostscript")]
        public string GhostscriptFolder {
            get {
                return ((string)(this["GhostscriptFolder"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("gs")]
        public string GhostscriptRelative {
            get {
                return ((string)(this["GhostscriptRelative"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120000")]
        public int GhostscriptTimeoutMS {
            get {
                return ((int)(this["GhostscriptTimeoutMS"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".")]
        public string PdfToTextFolder {
            get {
                return ((string)(this["PdfToTextFolder"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("layout")]
        public string PdfToTextMode {
            get {
                return ((string)(this["PdfToTextMode"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60000")]
        public int PdfToTextTimeoutMS {
            get {
                return ((int)(this["PdfToTextTimeoutMS"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SaveCopyOfPS {
            get {
                return ((bool)(this["SaveCopyOfPS"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SaveCopyOfPDF {
            get {
                return ((bool)(this["SaveCopyOfPDF"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SaveCopyOfText {
            get {
                return ((bool)(this["SaveCopyOfText"]));
            }
        }
    }
}
