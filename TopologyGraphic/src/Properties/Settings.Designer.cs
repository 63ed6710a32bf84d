namespace TopologyGraphic.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.13.0.0")]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Resources.ResourceManager DevicesTemplates {
            get {
                if (((global::System.Resources.ResourceManager)(this["DevicesTemplates"])) == null) {
                    string message = "Topology DLL is not assigned valid delegate DevicesTemplates.";
                    System.Windows.MessageBox.Show(message, "Loading DLL error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    throw new global::System.TypeInitializationException(message, null);
                }
                return ((global::System.Resources.ResourceManager)(this["DevicesTemplates"]));
            }
            set {
                this["DevicesTemplates"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::TopologyGraphic.Delegates.GetDeviceInstance GetDeviceInstanceCallback {
            get {
                if (((global::TopologyGraphic.Delegates.GetDeviceInstance)(this["GetDeviceInstanceCallback"])) == null) {
                    string message = "Topology DLL is not assigned valid delegate GetDeviceInstanceCallback.";
                    System.Windows.MessageBox.Show(message, "Loading DLL error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    throw new global::System.TypeInitializationException(message, null);
                }
                return ((global::TopologyGraphic.Delegates.GetDeviceInstance)(this["GetDeviceInstanceCallback"]));
            }
            set {
                this["GetDeviceInstanceCallback"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::TopologyGraphic.Delegates.GetWndAddDevice GetWndAddDeviceCallback {
            get {
                if (((global::TopologyGraphic.Delegates.GetWndAddDevice)(this["GetWndAddDeviceCallback"])) == null) {
                    string message = "Topology DLL is not assigned valid delegate GetWndAddDeviceCallback.";
                    System.Windows.MessageBox.Show(message, "Loading DLL error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                    throw new global::System.TypeInitializationException(message, null);
                }
                return ((global::TopologyGraphic.Delegates.GetWndAddDevice)(this["GetWndAddDeviceCallback"]));
            }
            set {
                this["GetWndAddDeviceCallback"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::TopologyGraphic.Delegates.RemoveDevice GetRemoveDeviceCallback {
            get {
                if (((global::TopologyGraphic.Delegates.RemoveDevice)(this["GetRemoveDeviceCallback"])) == null) {
                    string message = "Topology DLL is not assigned valid delegate GetRemoveDeviceCallback.";
                    System.Windows.MessageBox.Show(message, "Loading DLL error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                    throw new global::System.TypeInitializationException(message, null);
                }
                return ((global::TopologyGraphic.Delegates.RemoveDevice)(this["GetRemoveDeviceCallback"]));
            }
            set {
                this["GetRemoveDeviceCallback"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("160")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int Nastaveni {
            get {
                return ((int)(this["Nastaveni"]));
            }
            set {
                this["Nastaveni"] = value;
            }
        }
    }
}
