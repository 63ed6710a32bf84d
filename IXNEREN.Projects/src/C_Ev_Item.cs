/*
 * Models one node of a tree of items for the UI: a label, a button enable flag, an opaque Tag and
 * child nodes in MyItems, with a selection among them. Every setter stores its value and then
 * raises a change notification under the property's own name, so bound views follow each change.
 */
using IXNEREN.Share;
using System.Collections.ObjectModel;

namespace IXNEREN.Projects
{
    public class C_Ev_Item : C_NotifyPropertyChanged
    {
        ObservableCollection<C_Ev_Item> _MyItems;
        int _SelectedIndex;
        C_Ev_Item _SelectedItem;
        string _Label;
        bool _IsButtonEnabled;
        object _Tag;

        public C_Ev_Item()
        {
            // The child list is created here and MyItems has a private setter, so after
            // construction it is never null and callers add or remove children rather than replace
            // the list.
            MyItems = new ObservableCollection<C_Ev_Item>();
        }

        public ObservableCollection<C_Ev_Item> MyItems
        {
            get
            {
                return _MyItems;
            }
            private set
            {
                _MyItems = value;
                this.DoPropertyChanged("MyItems");
            }
        }

        public int SelectedIndex
        {
            get
            {
                return _SelectedIndex;
            }
            set
            {
                _SelectedIndex = value;
                this.DoPropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// SelectedItem and SelectedIndex are stored independently; nothing here keeps one in step
        /// with the other.
        /// </summary>
        public C_Ev_Item SelectedItem
        {
            get
            {
                return _SelectedItem;
            }
            set
            {
                _SelectedItem = value;
                this.DoPropertyChanged("SelectedItem");
            }
        }

        public string Label
        {
            get
            {
                return _Label;
            }
            set
            {
                _Label = value;
                this.DoPropertyChanged("Label");
            }
        }

        public bool IsButtonEnabled
        {
            get
            {
                return _IsButtonEnabled;
            }
            set
            {
                _IsButtonEnabled = value;
                this.DoPropertyChanged("IsButtonEnabled");
            }
        }

        public object Tag
        {
            get {
                return _Tag;
            }
            set
            {
                _Tag = value;
                DoPropertyChanged("Tag");
            }
        }
    }
}
