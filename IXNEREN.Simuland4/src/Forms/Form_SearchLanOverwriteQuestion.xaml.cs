/*
 * A dialog that shows a message under a caption and records which button was pressed in Result
 * before closing itself. It binds to itself, and the constructor flag sets the visibility of the
 * replace button. The caller reads Result after the window closes.
 */
namespace IXNEREN.Simuland4.Forms {
    /// <summary>
    /// Interakční logika pro Form_SearchLanOverwriteQuestion.xaml
    /// </summary>
    public partial class Form_SearchLanOverwriteQuestion : Syncfusion.Windows.Shared.ChromelessWindow, System.ComponentModel.INotifyPropertyChanged {
        private System.Net.IPAddress _oldIp;
        private System.Net.IPAddress _newIp;
        private string _text;
        private DialogResult_SearchLanOverwriteQuestion _result;
        private System.Windows.Visibility _replaceVisibility;

        /// <summary>
        /// Private, so every instance goes through the public constructor that sets the text and
        /// caption; DataContext = this makes Text and ReplaceVisibility bindable.
        /// </summary>
        private Form_SearchLanOverwriteQuestion() {
            InitializeComponent();
            DataContext = this;
        }

        public Form_SearchLanOverwriteQuestion(string text, string caption, bool enableReplace = true) : this() {
            Text = text;
            Title = caption;
            // For example, enableReplace false sets ReplaceVisibility to Collapsed, which takes up
            // no layout space.
            ReplaceVisibility = enableReplace ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        private void button_Click(object sender, System.Windows.RoutedEventArgs e) {
            // The pressed button is identified by its Name: ReplaceIp, OverwriteAll and Cancel map
            // to their results. An unnamed source, another name or a non-button source gives None,
            // and every path closes the window.
            if (e.Source is System.Windows.Controls.Button && 
                (e.Source as System.Windows.Controls.Button).Name != null && 
                (e.Source as System.Windows.Controls.Button).Name != "") {
                
                switch ((e.Source as System.Windows.Controls.Button).Name) {
                    case "ReplaceIp":
                        Result = DialogResult_SearchLanOverwriteQuestion.ReplaceIp;
                        break;
                    case "OverwriteAll":
                        Result = DialogResult_SearchLanOverwriteQuestion.Overwrite;
                        break;
                    case "Cancel":
                        Result = DialogResult_SearchLanOverwriteQuestion.Cancel;
                        break;

                    default:
                        Result = DialogResult_SearchLanOverwriteQuestion.None;
                        break;
                }
            } else {
                Result = DialogResult_SearchLanOverwriteQuestion.None;
            }

            this.Close();
        }

        public string Text { get => _text; set { _text = value; OnPropertyChanged(nameof(Text)); } }
        /// <summary>
        /// Result raises no notification. Closing the window without pressing a button leaves
        /// Result at its default.
        /// </summary>
        internal DialogResult_SearchLanOverwriteQuestion Result { get => _result; set => _result = value; }
        public System.Windows.Visibility ReplaceVisibility { get => _replaceVisibility; set { _replaceVisibility = value; OnPropertyChanged(nameof(ReplaceVisibility)); } }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string pn) => PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(pn));
    }
}
