/*
 * Label, checked flag and boxed enum value for a bindable radio option. Each setter raises
 * PropertyChanged with a literal name, even when the value is unchanged. Value is typed as
 * System.Enum, so any enum member can be stored. Label defaults to the placeholder "Label".
 */
using System.ComponentModel;

namespace IXNEREN.Share
{
    public class C_Radio_Translate : INotifyPropertyChanged
    {
        string _Label = "Label";
        bool _IsChecked;
        System.Enum _Value;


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

        public bool IsChecked
        {
            get { return _IsChecked; }
            set
            {
                _IsChecked = value;
                DoPropertyChanged("IsChecked");
            }
        }

        public System.Enum Value
        {
            get { return _Value; }
            set
            {
                _Value = value;
                DoPropertyChanged("Value");
            }
        }

    }
}
