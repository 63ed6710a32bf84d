/*
 * One value row in a configuration group. It inherits key-based access from PermissionsObject and
 * wraps a value view model in ItemVm. Changes reported by ItemVm are mirrored into IsChanged, and
 * ItemText shows either the caption or the key, depending on ShowKeys.
 */
using System;
using IXNEREN.Share;
using System.Reflection;
using IXNEREN.Simuland4.Devices;
namespace IXNEREN.Projects
{
    public class VM_Val_Item : PermissionsObject, I_Changed
    {
        #region ItemText
        private string _ItemText = null;
        public string ItemText
        {
            get
            {
                // Key has already had any bracketed suffix removed by PermissionsObject, so
                // "Gain[3]" is shown as "Gain".
                if (ShowKeys)
                {
                    return Key;
                }
                else
                {
                    return _ItemText;
                }

            }
            set
            {
                _ItemText = value;
                DoPropertyChanged("ItemText");
            }
        }
        #endregion ItemText

        #region IsChanged
        bool _IsChanged = false;
        public bool IsChanged
        {
            get
            {
                return _IsChanged;
            }
            set
            {
                _IsChanged = value;
                DoPropertyChanged("IsChanged");
            }
        }
        #endregion IsChanged

        #region ItemVm
        public BaseConfig Config { get; set; }
        public PropertyInfo PropInfo { get; set; }
        public Uni_Control Control { get; set; }
        VM_BaseVal _ItemVm = null;
        public VM_BaseVal ItemVm
        {
            get
            {
                return _ItemVm;
            }
            set
            {
                // The subscription moves with the value, so only the current ItemVm drives
                // IsChanged; a new delegate for the same method compares equal, so the removal
                // works.
                if (_ItemVm != null)
                {
                    _ItemVm.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(vm_PropertyChanged);
                }
                _ItemVm = value;
                if (_ItemVm != null)
                {
                    _ItemVm.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(vm_PropertyChanged);
                }
                DoPropertyChanged("ItemVm");
                // ItemVmType is derived from ItemVm, so bindings to it are refreshed as well.
                DoPropertyChanged("ItemVmType");
            }
        }


        public Type ItemVmType
        {
            get
            {
                if (_ItemVm == null)
                {
                    return typeof(VM_BaseVal);
                }
                else
                {
                    return _ItemVm.GetType();
                }
            }
        }

        /// <summary>
        /// Copies the flag only when ItemVm later reports a change; it is not copied at the moment
        /// ItemVm is assigned.
        /// </summary>
        void vm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsChanged"))
            {
                IsChanged = _ItemVm.IsChanged;
            }
        }
        #endregion ItemVm

        public override string ToString()
        {
            // Produces, for example, "[x] Gain[VM_BaseVal]" for a changed row with caption Gain
            // and no ItemVm.
            return string.Format("[{1}] {0}[{2}]", ItemText, IsChanged ? "x" : " ", ItemVmType.Name);
        }


    }
}
