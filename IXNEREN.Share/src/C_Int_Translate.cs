/*
 * Label and integer value pair for binding. Each setter raises PropertyChanged even when the value
 * is unchanged, using a string literal that must match the property name.
 */
using System.ComponentModel;

namespace IXNEREN.Share
{
    public class C_Int_Translate : INotifyPropertyChanged
    {
        /// <summary>
        /// Default text until a caller assigns a real label.
        /// </summary>
        string _Label = "Label";
        int _Value;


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

        public int Value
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
