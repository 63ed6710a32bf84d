/*
 * Shows a question dialog with a message and a caption, then records which button the user pressed
 * in Result and closes. The window is its own DataContext, so the XAML bindings read Text,
 * ExistInProject and CanSaveFromDevice, and each setter raises PropertyChanged to refresh them.
 * Callers read Result after the window has closed.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using Syncfusion.Windows.Shared;

namespace IXNEREN.Simuland4.Forms {

    public partial class Form_UpgradeSaveQuestion : ChromelessWindow, INotifyPropertyChanged {

        public event PropertyChangedEventHandler PropertyChanged;

        private string _text;
        public string Text {
            get { return _text; }
            set {
                _text = value;
                OnPropertyChanged("Text");
            }
        }
        private bool _existInProject;
        public bool ExistInProject {
            get { return _existInProject; }
            set {
                _existInProject = value;
                OnPropertyChanged("ExistInProject");
            }
        }
        /// <summary>
        /// Starts as true and changes only if a caller sets it after construction.
        /// </summary>
        private bool _canSaveFromDevice = true;
        public bool CanSaveFromDevice {
            get { return _canSaveFromDevice; }
            set {
                _canSaveFromDevice = value;
                OnPropertyChanged("CanSaveFromDevice");
            }
        }
        private DialogResult _result;
        /// <summary>
        /// Does not raise PropertyChanged; button_Click sets it just before closing, so it is
        /// meaningful only after the window is closed.
        /// </summary>
        internal DialogResult Result {
            get { return _result; }
            set { _result = value; }
        }

        private void OnPropertyChanged(string pn) {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(pn));
        }

        /// <summary>
        /// Private, so every instance goes through the public constructor, which fills in the text,
        /// caption and flag.
        /// </summary>
        private Form_UpgradeSaveQuestion() {
            InitializeComponent();
            DataContext = this;
        }
        public Form_UpgradeSaveQuestion(string text, string caption, bool existInProject = false) : this() {
            Text = text;
            Title = caption;
            ExistInProject = existInProject;
        }

        /// <summary>
        /// One handler serves all buttons and picks the result by the Button's Name. Renaming a
        /// button in XAML makes it yield None, as does a source that is not a Button or has an
        /// empty name. The window closes in every case.
        /// </summary>
        private void button_Click(object sender, RoutedEventArgs e) {
            if (e.Source is Button && (e.Source as Button).Name != null && (e.Source as Button).Name != "") {
                switch ((e.Source as Button).Name) {
                    case "FromProject": Result = Forms.DialogResult.FromProject; break;
                    case "FromDevice": Result = Forms.DialogResult.FromDevice; break;
                    case "Cancel": Result = Forms.DialogResult.Cancel; break;
                    default: Result = Forms.DialogResult.None; break;
                }
            }
            else Result = Forms.DialogResult.None;

            Close();
        }

    }

}
