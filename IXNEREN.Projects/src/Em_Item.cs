/*
 * A list entry that can point to a further list. Replacing NextList raises a change notification.
 */
using IXNEREN;
namespace IXNEREN.Projects
{
    public class Em_Item : Em_Base
    {
        private Em_List _NextList;
        public Em_List NextList
        {
            get { return _NextList; }
            set
            {
                _NextList = value;
                DoPropertyChanged("NextList");
            }
        }
    }
}
