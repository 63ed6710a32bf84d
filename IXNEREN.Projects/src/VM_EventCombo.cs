/*
 * View model for a combo box, holding an observable item list and the selected entry. Each setter
 * raises a change notification.
 */
using IXNEREN.Share;
using System.Collections.ObjectModel;

namespace IXNEREN.Projects
{
	public class VM_EventCombo : VM_BaseControl
	{
		ObservableCollection<VM_EventComboItem> _Items;
		VM_EventComboItem _SelectedVal;

		public VM_EventCombo()
		{
			// Items starts empty rather than null.
			this.Items = new ObservableCollection<VM_EventComboItem>();
		}

		public ObservableCollection<VM_EventComboItem> Items { get { return _Items; } set { _Items = value; DoPropertyChanged("Items"); } }
		public VM_EventComboItem SelectedVal { get { return _SelectedVal; } set { _SelectedVal = value; DoPropertyChanged("SelectedVal"); } }
	}
}
