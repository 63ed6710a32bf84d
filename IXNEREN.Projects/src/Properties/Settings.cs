namespace IXNEREN.Projects.Properties {
    
    public sealed partial class Settings {
        
        public Settings() {
            // Gives the user setting an instance when none was stored so DeviceLabel is not
            // null.
            if (this.DeviceLabel == null) {
                this.DeviceLabel = new DeviceLabel();
            }
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
    }
}
