namespace IXNEREN.Simuland4.Devices.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.13.0.0")]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public Settings() {
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::IXNEREN.Share.E_Language Language {
            get {
                if ((this["Language"]) == null) {
                    string message = "Language property setting is not set.";
                    global::System.Windows.MessageBox.Show(message,"Loading DLL error",global::System.Windows.MessageBoxButton.OK,global::System.Windows.MessageBoxImage.Hand);
                    throw new global::System.TypeInitializationException(message,null);
                }
                global::IXNEREN.Share.E_Language result = ((global::IXNEREN.Share.E_Language)(this["Language"]));
                return result;
            }
            set {
                this["Language"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AllowMacbWatchdogForFw60 {
            get {
                return ((bool)(this["AllowMacbWatchdogForFw60"]));
            }
            set {
                this["AllowMacbWatchdogForFw60"] = value;
            }
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
    }
}
