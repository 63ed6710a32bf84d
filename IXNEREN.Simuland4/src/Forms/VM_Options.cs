/*
 * View model for the options dialog. It exposes translated captions from TM_Text, an IsClosed flag
 * that starts false, and two editable string values: the root directory and SimId.
 */
namespace IXNEREN.Simuland4.Forms
{
    using IXNEREN.Share;
    using IXNEREN.Translates;
    using System.ComponentModel;
    using System.Windows;

    public class VM_Options : INotifyPropertyChanged
    {
        public VM_Options()
        {
            
            IsClosed = false;
        }

        public string Label_FormName { get { return TM_Text.Label_Options; } }

        public string Ok { get { return TM_Text.Ok; } }
        public string Cancel { get { return TM_Text.Cancel; } }

        public bool IsClosed { get; set; }


        /// <summary>
        /// Each VM_StringVal starts as a fresh instance, so bindings never see null unless a caller
        /// assigns null.
        /// </summary>
        private VM_StringVal _RootDir = new VM_StringVal();
        public VM_StringVal RootDir { get => _RootDir; set { _RootDir = value; DoPropertyChanged("RootDir"); } }

        private VM_StringVal _SimId = new VM_StringVal();
        public VM_StringVal SimId { get => _SimId; set { _SimId = value; DoPropertyChanged("SimId"); } }



        public event PropertyChangedEventHandler PropertyChanged;
        private void DoPropertyChanged(string pn) { if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(pn)); }
    }
}
