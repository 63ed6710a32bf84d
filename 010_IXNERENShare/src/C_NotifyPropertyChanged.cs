using System.ComponentModel;

namespace IXNEREN.Share
{
    /// <summary>
    /// Shared INotifyPropertyChanged base. Subclasses must pass the exact property name that
    /// bindings use.
    /// </summary>
    public class C_NotifyPropertyChanged : C_Base, INotifyPropertyChanged
    {
        public C_NotifyPropertyChanged() : base() { }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void DoPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
