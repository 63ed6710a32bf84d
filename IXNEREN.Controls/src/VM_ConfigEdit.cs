/*
 * Form view model holding the value group being edited and a description label; both raise change
 * notifications when replaced.
 */
using IXNEREN.Projects;

namespace IXNEREN.Controls
{
    public class VM_ConfigEdit : VM_BaseForm
    {
        public VM_Val_Group SelectedGroup
        {
            get { return _SelectedGroup; }
            set
            {
                _SelectedGroup = value;
                DoPropertyChanged("SelectedGroup");
            }
        }
        private VM_Val_Group _SelectedGroup;

        public C_Label DescLabel
        {
            get { return _DescLabel; }
            set
            {
                _DescLabel = value;
                DoPropertyChanged("DescLabel");
            }
        }
        /// <summary>
        /// Starts as a new label, so DescLabel is not null unless null is assigned.
        /// </summary>
        private C_Label _DescLabel = new C_Label();
    }
}
