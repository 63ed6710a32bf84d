/*
 * View models for a combo box of integer choices. VM_MiosCombo holds the item list and the
 * selected value, and each VM_MiosComboItem pairs display Text with its Val. Every property raises
 * a change notification when set.
 */
using IXNEREN.Share;
using System.Collections.ObjectModel;

namespace IXNEREN.Controls
{
    public class VM_MiosCombo : VM_BaseControl
    {
        public VM_MiosCombo()
        {
            // Starts with an empty list, so binding does not see null unless Items is replaced
            // with null.
            Items = new ObservableCollection<VM_MiosComboItem>();
        }

        public ObservableCollection<VM_MiosComboItem> Items
        {
            get { return _Items; }
            set
            {
                _Items = value;
                DoPropertyChanged("Items");
            }
        }
        private ObservableCollection<VM_MiosComboItem> _Items;

        /// <summary>
        /// A plain int that defaults to 0; nothing here checks that it matches the Val of any item
        /// in Items.
        /// </summary>
        public int SelectedVal
        {
            get { return _SelectedVal; }
            set
            {
                _SelectedVal = value;
                DoPropertyChanged("SelectedVal");
            }
        }
        private int _SelectedVal;
    }

    public class VM_MiosComboItem : VM_Base
    {
        public VM_MiosComboItem()
        {
        }

        public string Text
        {
            get { return _Text; }
            set
            {
                _Text = value;
                DoPropertyChanged("Text");
            }
        }
        private string _Text;

        public int Val
        {
            get { return _Val; }
            set
            {
                _Val = value;
                DoPropertyChanged("Val");
            }
        }
        private int _Val;
    }
}
