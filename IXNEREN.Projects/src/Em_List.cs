/*
 * An observable list of Em_Item with a selected entry. The public field and MyList expose the same
 * collection, and replacing SelectedItem raises a notification.
 */
using System.Collections.ObjectModel;
namespace IXNEREN.Projects
{
    public class Em_List : Em_Base
    {
        public ObservableCollection<Em_Item> _MyList = new ObservableCollection<Em_Item>();
        public ObservableCollection<Em_Item> MyList => _MyList;
        private Em_Item _SelectedItem;
        public Em_Item SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                _SelectedItem = value;
                DoPropertyChanged("SelectedItem");
            }
        }
    }
}
