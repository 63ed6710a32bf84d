/*
 * Shows feedback backed by a FeedbackViewModel built from an optional exception, a source text and
 * a fatal flag. Every constructor chains to the three-argument one, so the parameterless form
 * passes a null exception, a null source and false. Closing calls Cancel on the view model. Closed
 * then unhooks both handlers and disposes the view model, so every way of closing goes through the
 * same teardown.
 */
using IXNEREN.Simuland4.Feedback;
using Syncfusion.Windows.Shared;
using System;
using System.Windows;
using System.Windows.Controls;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Interaction logic for Form_Feedback.xaml
    /// </summary>
    public partial class Form_Feedback : ChromelessWindow
    {
        /// <summary>
        /// Created once per window and disposed in Form_Feedback_Closed.
        /// </summary>
        private readonly FeedbackViewModel _viewModel;

        /// <summary>
        /// Globální feedback
        /// </summary>
        public Form_Feedback()
            : this(null)
        {
        }

        /// <summary>
        /// Chyba v APP.
        /// </summary>
        public Form_Feedback(Exception exc)
            : this(exc, null, false)
        {
        }

        /// <summary>
        /// Chyba v App.
        /// </summary>
        public Form_Feedback(Exception exc, string source)
            : this(exc, source, false)
        {
        }

        /// <summary>
        /// Chyba v App.
        /// </summary>
        public Form_Feedback(Exception exc, string source, bool isFatal)
        {

            this.InitializeComponent();

            this._viewModel = new FeedbackViewModel(exc, source, isFatal);
            // Makes the view model the source for the XAML bindings.
            this.DataContext = this._viewModel;

            //handle dialog closing action
            this.Closing += Form_Feedback_Closing;
            this.Closed += Form_Feedback_Closed;
        }

        private void Form_Feedback_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this._viewModel.Cancel();
        }

        private void Form_Feedback_Closed(object sender, EventArgs e)
        {
            // Unhooks the handlers subscribed in the constructor before disposal, so they cannot
            // run again for this instance.
            this.Closing -= Form_Feedback_Closing;
            this.Closed -= Form_Feedback_Closed;

            this._viewModel.Dispose();
        }

        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            // Close raises Closing and then Closed, so the exit button gets the same
            // cancel-and-dispose sequence as closing from the chrome.
            this.Close();
        }
    }
}
