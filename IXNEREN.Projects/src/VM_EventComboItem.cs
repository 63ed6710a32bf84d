/*
 * Combo entry with display text and an integer value; both setters raise change notifications.
 */
using IXNEREN.Share;

namespace IXNEREN.Projects
{
	public class VM_EventComboItem : VM_Base
	{
		string _Text;
		int _Val;

		public VM_EventComboItem()
		{
		}

		public string Text { get { return _Text; } set { _Text = value; DoPropertyChanged("Text"); } }
		public int Val { get { return _Val; } set { _Val = value; DoPropertyChanged("Val"); } }
	}
}
