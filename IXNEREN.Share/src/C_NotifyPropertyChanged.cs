using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace IXNEREN.Share
{
    /// <summary>
    /// Shared INotifyPropertyChanged base. Subclasses pass the exact property name that bindings
    /// use, or none from within the property itself.
    /// </summary>
    public class C_NotifyPropertyChanged : C_Base, INotifyPropertyChanged
    {
        public C_NotifyPropertyChanged() : base() { }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void DoPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
