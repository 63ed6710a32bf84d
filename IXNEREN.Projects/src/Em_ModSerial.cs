/*
 * A module holding an observable list of serial strings. The list stays null until assigned, and
 * assigning it raises a notification.
 */
using System.Collections.ObjectModel;
namespace IXNEREN.Projects
{
    public class Em_ModSerial : Em_Mod
    {
        private ObservableCollection<string> _Serials;
        public ObservableCollection<string> Serials
        {
            get { return _Serials; }
            set
            {
                _Serials = value;
                DoPropertyChanged("Serials");
            }
        }
    }
}
