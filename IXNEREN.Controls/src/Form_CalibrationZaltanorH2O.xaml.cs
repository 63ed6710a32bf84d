/*
 * Dialog that runs a caller-supplied calibration action on a background thread and reports the
 * outcome. The window is its own DataContext, so its XAML binds to Text and NextActionText, whose
 * setters raise PropertyChanged. Clicking OK starts the action through a BackgroundWorker, shows a
 * waiting text and disables OK. CalibrationComplete then either shows a failure message and
 * re-enables OK for another attempt, or shows completion and closes the window.
 */
using IXNEREN.Translates;
using Syncfusion.Windows.Shared;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using IXNEREN.Share.MessageBox;
using MessageBoxButton = IXNEREN.Share.MessageBox.MessageBoxButton;
using MessageBoxResult = IXNEREN.Share.MessageBox.MessageBoxResult;

namespace IXNEREN.Controls
{
	/// <summary>
	/// Interaction logic for Form_CalibrationZaltanorH2O.xaml
	/// </summary>
	public partial class Form_CalibrationZaltanorH2O : ChromelessWindow, INotifyPropertyChanged
	{
        public Form_CalibrationZaltanorH2O(string text)
		{
			this.InitializeComponent();
            this.DataContext = this;
            NextActionText = TM_Text.Calibrate;
            Text = text;
		}

        /// <summary>
        /// Must be set before OK is clicked; while it is null, clicking OK does nothing.
        /// </summary>
        public Action CalibrationAction { get; set; }

		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
            if (CalibrationAction != null)
            {
                // dispatch calibration
                BackgroundWorker bw = new BackgroundWorker();
                // An exception thrown by the action is captured by the BackgroundWorker and
                // arrives as e.Error in CalibrationComplete.
                bw.DoWork += new DoWorkEventHandler((a, b) => { CalibrationAction(); });
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CalibrationComplete);
                bw.RunWorkerAsync();
                
                // show waiting text
                NextActionText = TM_Progress.Wait;
                // disable ok button
                OK.IsEnabled = false;
            }
		}

        /// <summary>
        /// Runs through BackgroundWorker's completion event, which returns to the UI thread when
        /// the worker was started from it, so OK and the window can be updated directly here.
        /// </summary>
        private void CalibrationComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                WPFMessageBox.Show(this, TM_Text.CalibrationFailed, TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Stop, MessageBoxResult.OK);
                NextActionText = TM_Text.Calibrate;
                OK.IsEnabled = true;
            }
            else
            {
                WPFMessageBox.Show(this, TM_Progress.Completed, TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
                Text = TM_Progress.Completed;
                this.Close();
            }
        }

        private string _text;
        public string Text
        {
            get { return _text; }
            set { _text = value;
            DoPropertyChanged("Text");
            }
        }
        private string _nextActionText;
        public string NextActionText
        {
            get { return _nextActionText; }
            set { _nextActionText = value;DoPropertyChanged("NextActionText"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void DoPropertyChanged(string pn) { if(PropertyChanged!=null) PropertyChanged(this, new PropertyChangedEventArgs(pn)); }
	}
}
