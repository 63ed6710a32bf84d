namespace IXNEREN.Simuland4.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.13.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::IXNEREN.Simuland4.Apps.App_Config AppConfig {
            get {
                return ((global::IXNEREN.Simuland4.Apps.App_Config)(this["AppConfig"]));
            }
            set {
                this["AppConfig"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::IXNEREN.Simuland4.Apps.Net_Config NetConfig {
            get {
                return ((global::IXNEREN.Simuland4.Apps.Net_Config)(this["NetConfig"]));
            }
            set {
                this["NetConfig"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastLoginUsername {
            get {
                return ((string)(this["LastLoginUsername"]));
            }
            set {
                this["LastLoginUsername"] = value;
            }
        }
    }
}
