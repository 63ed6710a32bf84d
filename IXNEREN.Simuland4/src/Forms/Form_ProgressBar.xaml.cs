using System;
using System.Windows;
using Syncfusion.Windows.Shared;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Shows the progress of the job given as DataContext (an I_ProgressBar): the job starts when
    /// the window opens, Cancel stops it, and the job closes the window through its CloseDialog
    /// event.
    /// </summary>
    public partial class Form_ProgressBar : ChromelessWindow
    {
        public Form_ProgressBar()
        {
            InitializeComponent();
        }

        private I_ProgressBar Job => DataContext as I_ProgressBar;

        private void ChromelessWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Job.CloseDialog += Job_CloseDialog;
            Job.LoadProgress();
        }

        /// <summary>
        /// The job may raise this from its worker thread.
        /// </summary>
        private void Job_CloseDialog(object sender, EventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(Close));
        }

        private void ui_Ok_Click(object sender, RoutedEventArgs e)
        {
            Job.OkPressed();
        }

        private void ui_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Job.CancelProgress();
            Close();
        }

        private void ChromelessWindow_Closed(object sender, EventArgs e)
        {
            Job.CloseDialog -= Job_CloseDialog;
        }
    }
}
