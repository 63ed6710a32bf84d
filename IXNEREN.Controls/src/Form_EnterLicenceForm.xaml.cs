/*
 * Asks for a licence key in a dialog that binds to itself. On OK it passes the typed key to the
 * caller's `WriteKeyAction`, then closes with `DialogResult` true.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace IXNEREN.Controls
{
    public partial class Form_EnterLicenceForm : Syncfusion.Windows.Shared.ChromelessWindow, INotifyPropertyChanged
    {
        private string _licenceKey;

        public event PropertyChangedEventHandler PropertyChanged;

        public Form_EnterLicenceForm()
        {
            InitializeComponent();
            DataContext = this;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // The callback runs while the dialog is still open. The caller must assign
            // `WriteKeyAction` beforehand, because it is invoked without a null check.
            WriteKeyAction(LicenceKey);
            DialogResult = true;
        }

        public string LicenceKey
        {
            get => _licenceKey;
            set
            {
                _licenceKey = value;
                OnNotifyPropertyChanged("LicenceKey");
            }
        }

        /// <summary>
        /// Set by the caller to decide what happens to the entered key.
        /// </summary>
        public Action<string> WriteKeyAction { get; set; }

        private void OnNotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this,
                new PropertyChangedEventArgs(propertyName));
        }
    }
}
