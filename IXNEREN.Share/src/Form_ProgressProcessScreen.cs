/*
 * Progress window that binds to itself. Its status text and progress value raise PropertyChanged
 * only when the new value differs from the stored one, so the XAML bindings refresh only on real
 * changes.
 */
using System.Windows;
using System.Windows.Controls;
using IXNEREN.Translates;
using Syncfusion.Windows.Shared;

namespace IXNEREN.Share
{
    /// <summary>
    /// Interaction logic for Form_ProgressProcessScreen.xaml
    /// </summary>
    public partial class Form_ProgressProcessScreen : ChromelessWindow, System.ComponentModel.INotifyPropertyChanged
    {

        #region Parameters

        private string _operationStatusText;
        public string OperationStatusText
        {
            get { return _operationStatusText; }
            set
            {
                // Comparing first skips redundant notifications, so assigning the same text twice
                // raises the event only once.
                if (_operationStatusText != value)
                {
                    _operationStatusText = value;
                    OnNotifyPropertyChanged("OperationStatusText");
                }
            }
        }

        private int _progressBarValue;
        public int ProgressBarValue
        {
            get { return _progressBarValue; }
            set
            {
                if (_progressBarValue != value)
                {
                    _progressBarValue = value;
                    OnNotifyPropertyChanged("ProgressBarValue");
                }
            }
        }

        #endregion

        public Form_ProgressProcessScreen()
        {
            InitializeComponent();
            // Both properties are set before DataContext points at this window. ProgressBarValue
            // is already 0, so that assignment raises no event, and the bindings read the current
            // values once the DataContext is attached.
            OperationStatusText = TM_Progress.OperationInProgress;
            ProgressBarValue = 0;
            this.DataContext = this;
            this.Topmost = true;
            this.Focus();
        }

        #region PropertyChanged

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void OnNotifyPropertyChanged(string pn)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(pn));
        }

        #endregion


    }
}
