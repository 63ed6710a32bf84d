using System.Collections.Generic;
using System.ComponentModel;
using IXNEREN.Translates;

namespace IXNEREN.Share
{
    /// <summary>
    /// Base-Control of all Controls which represent a SNMP-Value
    /// </summary>
    public class VM_BaseVal : C_NotifyPropertyChanged
    {

        #region DataMembers

        private string _Label = "Label";
        private object _Val;

        private object _ValDef;
        private bool _IsChanged;
        private bool _IsEvent;
        private bool _IsMiosSlotRow;
        private bool _isTextBoxResizable;
        private bool _IsEditable = true; //Init true => Every control is enabled for edit per default
        private bool _isDisabledByAnotherControl;
        private bool _isNull;
        /// <summary>
        /// Stays null until the first SetControlProp call, so ControlProps returns null while no
        /// control has been added.
        /// </summary>
        protected List<VM_BaseVal> _controlProps;
        public object TagChanged;

        #endregion

        #region PROP

        #region normal



        public string Label
        {
            get { return _Label; }

            set
            {
                _Label = value;
                DoPropertyChanged("Label");
            }
        }



        /// <summary>
        /// SNMP-Value to display
        /// </summary>
        public object Val
        {
            get { return _Val; }

            set
            {
                // An equal value returns before notifying, so subclasses do not recompute
                // IsChanged. Equals compares boxed types too, so a boxed int 5 and a boxed long 5
                // count as different.
                if ((_Val != null && _Val.Equals(value)) || (_Val == null && value == null))
                {
                    return;// > sonst wird es als Wertänderung angezeigt wenn auf Apply geklickt wird, obwohl keine Werte neu gesetzt wurden (wird auch die Event KeyUp ausgelöst)
                }

                _Val = value;
                DoPropertyChanged("Val");
            }
        }

        /// <summary>
        /// Default-Value to Compare
        /// </summary>
        public object ValDef
        {
            get { return _ValDef; }

            set
            {
                if (_ValDef != null && _ValDef.Equals(value))
                {
                    return;
                }

                if (_ValDef == null && value == null)
                {
                    return;
                }

                _ValDef = value;
                // Any accepted default clears IsNull, even a null that replaces a non-null
                // default.
                IsNull = false;
                DoPropertyChanged("ValDef");
            }

        }

        /// <summary>
        /// TRUE if Val <> ValDef
        /// </summary>
        public virtual bool IsChanged
        {
            // The base only stores the flag; subclasses set it from their own PropertyChanged
            // handlers when Val or ValDef changes.
            get { return _IsChanged; }
            set
            {
                _IsChanged = value;
                DoPropertyChanged("IsChanged");
            }
        }

        public bool IsEvent
        {
            get => _IsEvent;
            set
            {
                _IsEvent = value;
                DoPropertyChanged(nameof(IsEvent));
            }

        }

        public bool IsMiosSlotRow
        {
            get => _IsMiosSlotRow;
            set
            {
                _IsMiosSlotRow = value;
                DoPropertyChanged(nameof(IsMiosSlotRow));
            }

        }

        public bool IsTextBoxResizable
        {
            get => _isTextBoxResizable;
            set
            {
                _isTextBoxResizable = value;
                DoPropertyChanged(nameof(IsTextBoxResizable));
            }
        }

        /// <summary>
        /// True if the Control is editable   
        /// Should be use instead IsEnabled (IsEnable and IsEditable have the same function)
        /// </summary>
        public bool IsEditable
        {
            get { return _IsEditable; }

            set
            {
                _IsEditable = value;
                DoPropertyChanged(nameof(IsEditable));

                
                // IsEnabled is calculated, so it has to be raised whenever either of its inputs
                // changes, or bindings keep the old state.
                DoPropertyChanged(nameof(IsEnabled));
            }
        }


        /// <summary>
        /// Oeverrides the IsEditable Property and is used to disable / enable the controll when another control has an other value
        /// </summary>
        public bool IsDisabledByAnotherControl
        {
            get { return _isDisabledByAnotherControl; }

            set
            {
                _isDisabledByAnotherControl = value;
                DoPropertyChanged(nameof(IsDisabledByAnotherControl));

                // Same reason as in IsEditable: IsEnabled depends on this flag.
                DoPropertyChanged(nameof(IsEnabled));
            }
        }



        /// <summary>
        /// Calculated value => Used in the XAML.cs to check if rights allow to change the Values on the Form. Later on editable rights will be updated during runtime.
        /// </summary>
        public bool IsEnabled
        {
            // Editing needs both the rights flag and no block from a dependent control.
            get { return IsEditable && !IsDisabledByAnotherControl; }
        }



        /// <summary>
        /// True if the Val is Empty
        /// </summary>
        public bool IsNull
        {
            get { return _isNull; }
            set
            {
                _isNull = value;
                DoPropertyChanged(nameof(IsNull));
            }
        }


        /// <summary>
        /// Lists of Controlls wich has Proberties from this Control
        /// Used for Examp.: TextBox.IsEnable bind to ComboBox.SelectedItemIndex
        /// </summary>
        public List<VM_BaseVal> ControlProps
        {
            get { return _controlProps; }

        }



        /// <summary>
        /// Add Control-Property to List ControlProps
        /// </summary>
        public void SetControlProp(VM_BaseVal val)
        {
            // The list is created on first use. The same control can be added more than once,
            // because duplicates are not checked.
            if (_controlProps == null)
            {
                _controlProps = new List<VM_BaseVal>();
            }

            _controlProps.Add(val);
        }

        #endregion
        #region Control Werte für den View

        /// <summary>
        /// Used to display tooltip at the GUI
        /// </summary>
        public string Warning { get; set; }

        #endregion
        #endregion

        #region Methoden

        public VM_BaseVal()
        {
            // Starts empty so a tooltip binding reads no null until a warning is set.
            Warning = string.Empty;
            _controlProps = null;
        }

        #region Verhalten

        /// <summary>
        /// In the view the value needs to be changed for e.g. to display the port name instead of the port id
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ItemTextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Meant to be attached as a PropertyChanged handler of an item. The sender must have a
            // public, readable string property ItemText, because it is read by reflection.
            if (e.PropertyName == "ItemText")
            {
                this.Label = (string)sender.GetType().GetProperty("ItemText").GetValue(sender, null);
            }
        }


        #endregion
        #endregion
    }
}
