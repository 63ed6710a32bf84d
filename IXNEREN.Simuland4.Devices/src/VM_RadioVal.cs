/*
 * Presents an enum-valued setting as a list of radio entries and keeps the checked entry and the
 * stored value in step. Assigning EnumType rebuilds MyList with one C_Radio_Translate per
 * displayable enum member. Checking an entry writes its value through ValEnum into Val. Each
 * change of Val rechecks the entries and recomputes IsChanged against ValDef. The EnumType setter
 * checks no entry itself, so a Val assigned before it only shows once Val changes again.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using IXNEREN.Share;
using System.Reflection;
using IXNEREN.Translates;

namespace IXNEREN.Simuland4.Devices
{
    public class VM_RadioVal : VM_BaseVal
    {
        public VM_RadioVal()
        {
            this.PropertyChanged += new PropertyChangedEventHandler(my_PropertyChanged);
        }

        private void my_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Both branches compare Val with ValDef, so IsChanged follows whichever of the two
            // moved.
            if (e.PropertyName.Equals("Val"))
            {
                DoPropertyChanged("ValEnum");
                this.IsChanged = !object.Equals(this.Val, this.ValDef);
                CheckRadio();
            }
            else
                if (e.PropertyName.Equals("ValDef"))
                {
                    this.IsChanged = !object.Equals(this.ValDef, this.Val);
                }
        }

        //make sure only one radio is checked
        private void CheckRadio()
        {
            // IsChecked is only written where it differs, so entries that already agree raise
            // nothing back into t_PropertyChanged. A value with no entry leaves every entry
            // unchecked.
            foreach (var rad in MyList)
            {
                var isChecked = rad.Value.Equals(ValEnum);
                if (rad.IsChecked != isChecked)
                {
                    rad.IsChecked = isChecked;
                }
            }
        }

        public Enum ValEnum
        {
            get
            {
                // Throws InvalidCastException if Val holds an object that is not an enum.
                return (Enum)Val;
            }
            set
            {
                Val = value;
            }
        }

        private Type _EnumType;
        public Type EnumType
        {
            get
            {
                return _EnumType;
            }
            set
            {
                _EnumType = value;
                DoPropertyChanged("EnumType");

                foreach (var rad in MyList)
                {
                    // Old entries are detached before the list is cleared, so discarded radios can
                    // no longer write ValEnum.
                    rad.PropertyChanged -= new PropertyChangedEventHandler(t_PropertyChanged);
                }
                MyList.Clear();

                foreach (Enum en in Enum.GetValues(_EnumType))
                {
                    var myRad = new C_Radio_Translate();
                    myRad.Value = en;
                    myRad.Label = Translate.GetEnumString(en);
                    var memInfo = en.GetType().GetMember(en.ToString());
                    // Members marked with ValueDoNotDisplayAttribute get no entry and no handler,
                    // so such a value can sit in Val but never be picked from the list.
                    var attributes = memInfo.SingleOrDefault().GetCustomAttributes(typeof(ValueDoNotDisplayAttribute), false);
                    if (attributes.Length == 0)
                    {
                        MyList.Add(myRad);
                        myRad.PropertyChanged += new PropertyChangedEventHandler(t_PropertyChanged);
                    }
                }
            }
        }

        void t_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var rad = (C_Radio_Translate)sender;
            // Unchecking is ignored; only the entry that becomes checked sets the value.
            if (rad.IsChecked)
            {
                ValEnum = rad.Value;
            }
        }

        private ObservableCollection<C_Radio_Translate> _MyList = new ObservableCollection<C_Radio_Translate>();

        public ObservableCollection<C_Radio_Translate> MyList
        {
            get
            {
                return _MyList;
            }
            set
            {
                _MyList = value;
                DoPropertyChanged("MyList");
            }
        }
    }
}
