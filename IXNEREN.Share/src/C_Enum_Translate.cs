using System.ComponentModel;

namespace IXNEREN.Share
{
    /// <summary>
    /// Combo item for binding: the value (an enum value or an index), its label and how it may be
    /// offered. Every setter raises PropertyChanged, even when the value is unchanged.
    /// </summary>
    public class C_Enum_Translate : INotifyPropertyChanged
    {
        string _Label = "Label";
        object _Value;
        bool _Enabled;
        bool _ReadOnly;
        bool _DoNotDisplay;

        public event PropertyChangedEventHandler PropertyChanged;
        protected void DoPropertyChanged(string pn)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(pn));
        }

        public string Label
        {
            get { return _Label; }
            set
            {
                _Label = value;
                DoPropertyChanged("Label");
            }
        }

        public object Value
        {
            get { return _Value; }
            set
            {
                _Value = value;
                DoPropertyChanged("Value");
            }
        }

        public bool Enabled
        {
            get { return _Enabled; }
            set
            {
                _Enabled = value;
                DoPropertyChanged("Enabled");
            }
        }

        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set
            {
                _ReadOnly = value;
                DoPropertyChanged("ReadOnly");
            }
        }

        public bool DoNotDisplay
        {
            get { return _DoNotDisplay; }
            set
            {
                _DoNotDisplay = value;
                DoPropertyChanged("DoNotDisplay");
            }
        }
    }
}
