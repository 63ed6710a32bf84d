using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Simuland4.ViewModels;
using IXNEREN.Translates;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.Shared;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Upgrade over LAN: lists the devices the search finds, takes a firmware from the catalogue or
    /// from a folder and starts an upgrade window per selected device (all through VM_UpgradeSearch).
    /// </summary>
    public partial class Form_NewUpgradeLan : ChromelessWindow
    {
        /// <summary>
        /// Seconds the device search runs, as in the former upgrade window.
        /// </summary>
        private const int SearchTimeoutSeconds = 35;

        private readonly VM_UpgradeSearch _vm;

        public Form_NewUpgradeLan()
        {
            InitializeComponent();
            // Several devices at once only with the "pUpgrade" argument.
            if (ApplicationArgs.Instance.IsArgSet("pUpgrade"))
                X_DataGrid.SelectionMode = GridSelectionMode.Extended;

            _vm = new VM_UpgradeSearch(this);
            DataContext = _vm;
        }

        /// <summary>
        /// Called from the search thread when a search starts and ends.
        /// </summary>
        public void SetUpgradeSearchStatus(bool inProgress)
        {
            Dispatcher.BeginInvoke(new Action(() => x_SearchProgress.Visibility = inProgress ? Visibility.Visible : Visibility.Collapsed));
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            _vm.StartSearchAsync(SearchTimeoutSeconds);
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            _vm.FormIsClosing();
        }

        /// <summary>
        /// The view model takes a new collection of the selection (it reacts to the whole
        /// selection being set), then the product the firmware list is for; the folder path is
        /// checked again against that product.
        /// </summary>
        private void X_DataGrid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            _vm.SelectedProducts = new ObservableCollection<object>(X_DataGrid.SelectedItems);
            _vm.SelectedProduct = X_DataGrid.SelectedItem as Cfg_DeviceIxnerenFound;
            x_UserFwPath.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
        }

        private void Browse_Click(object sender, RoutedEventArgs e)
        {
            var browser = new FwFolderBrowser { Title = TM_Text.Firmware };
            if (browser.ShowDialog(this, false).GetValueOrDefault())
                _vm.UserFwFolderPath = browser.ResultPath;
        }

        private void Refresh_Click(object sender, RoutedEventArgs e)
        {
            _vm.RefreshSearch();
        }

        private void Upgrade_Click(object sender, RoutedEventArgs e)
        {
            _vm.OpenUpgradeProcess();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
