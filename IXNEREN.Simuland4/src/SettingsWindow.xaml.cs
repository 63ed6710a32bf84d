/*
 * Dialog whose controls bind straight to the stored application settings, so edits take effect at
 * once. The constructor deep-clones the settings before any edit; OK saves them, Cancel puts the
 * clone back and re-assigns its values so the write-through setters restore the stored flags.
 * Selecting a menu entry shows the matching group box.
 */
using IXNEREN.Share;
using IXNEREN.Translates;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace IXNEREN.Simuland4
{
    /// <summary>
    /// Interaction logic for SettingsWindow.xaml
    /// </summary>
    public partial class SettingsWindow
    {
        #region public properties

        /// <summary>
        /// Vyplnni polozek od listboxu.
        /// </summary>
        public List<KeyValuePair<string, ImageSource>> ListMenu { get; set; }

        #endregion

        #region member        

        /// <summary>
        /// Snapshot taken when the window opens; Cancel restores it.
        /// </summary>
        public SettingsBase OriginalSettings { get; set; }
        #endregion


        public SettingsWindow()
        {

            ListMenu = new List<KeyValuePair<string, ImageSource>>();
            PopulateListMenu();

            InitializeComponent();
            DataContext = this;
            ContentStackPanel.DataContext = Properties.Settings.Default.AppConfig.Settings;
            // The clone is made before the user can edit, so it holds the values as they were on
            // opening.
            OriginalSettings = Share.Extensions.DeepClone(Properties.Settings.Default.AppConfig.Settings);
            xListBox.SelectionChanged += (a, b) => { ShowSelectedTab(); };
            
        }

        #region private methods

        private void PopulateListMenu()
        {
            ListMenu.Add(new KeyValuePair<string, ImageSource>(TM_Text.Program, (ImageSource)Application.Current.Resources["configIcon"]));            
            ListMenu.Add(new KeyValuePair<string, ImageSource>(TM_Text.View, (ImageSource)Application.Current.Resources["viewIcon"]));
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Edits already went into the settings through binding, so saving is all OK has to do.
            Properties.Settings.Default.Save();
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Restoring the object alone would leave the stored flags edited, because their setters
            // wrote through; assigning them again pushes the original values back.
            Properties.Settings.Default.AppConfig.Settings = OriginalSettings;
            Properties.Settings.Default.AppConfig.Settings.Program.Device.CheckObsoleteFirmwares = OriginalSettings.Program.Device.CheckObsoleteFirmwares;
            Properties.Settings.Default.AppConfig.Settings.View.DeviceLabel = OriginalSettings.View.DeviceLabel;
            Close();
        }

        /// <summary>
        /// Zobrazi prislusnou polozku program, view
        /// </summary>
        private void ShowSelectedTab()
        {
            // Both groups are hidden first, so with no selection or an unknown key nothing is
            // shown.
            grpBox_program.Visibility = grpBox_view.Visibility = Visibility.Collapsed;

            // The key is the translated label from PopulateListMenu, compared below with the same
            // TM_Text values.
            var name = xListBox.SelectedItem != null ? ((KeyValuePair<string, ImageSource>)xListBox.SelectedItem).Key : string.Empty;
                        
            if (name.Equals(TM_Text.Program)) grpBox_program.Visibility = Visibility.Visible;            
            else if (name.Equals(TM_Text.View)) grpBox_view.Visibility  = Visibility.Visible;            
        }

        #endregion        
    }
}
