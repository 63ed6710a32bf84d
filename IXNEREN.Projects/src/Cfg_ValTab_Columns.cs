/*
 * Models a value table for data binding: rows hold an observable list of cells, each cell wraps
 * one value view model, and columns carry a name, their own view model and two editing flags. A
 * cell's VM setter is the only place that raises change notifications for its typed accessors, so
 * a binding to one such as BoolVal refreshes when a VM_BoolVal is assigned. A row's name reads
 * through an attached label when there is one and falls back to its stored string otherwise, and
 * setting the name writes to both.
 */
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using System.Collections.ObjectModel;
using System.Linq;
namespace IXNEREN.Projects
{
    /// <summary>
    /// One table cell holding a value view model, with typed accessors for binding.
    /// </summary>
    public class C_ValTab_Cell : C_NotifyPropertyChanged
    {
        /// <summary>
        /// False until set; nothing in this class derives it from VM.
        /// </summary>
        bool _IsAvailable;
        string _EvLabel;
        /// <summary>
        /// Null until VM is assigned; a null reference casts to any reference type, so every typed
        /// accessor then returns null rather than throwing.
        /// </summary>
        VM_BaseVal _VM;

        public C_ValTab_Cell()
        {
        }

        /// <summary>
        /// Notifies on every assignment, even when the value is unchanged.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                return _IsAvailable;
            }
            set
            {
                _IsAvailable = value;
                DoPropertyChanged("IsAvailable");
            }
        }

        /// <summary>
        /// These accessors cast directly, so reading one that does not match the held type throws
        /// InvalidCastException; bind only the one matching VM.
        /// </summary>
        public VM_BoolVal BoolVal
        {
            get
            {
                return (VM_BoolVal)VM;
            }
        }

        public VM_IntVal IntVal
        {
            get
            {
                return (VM_IntVal)VM;
            }
        }

        public VM_DoubleVal DoubleVal
        {
            get
            {
                return (VM_DoubleVal)VM;
            }
        }
        
        public VM_UIntVal UIntVal
        {
            get
            {
                return (VM_UIntVal)VM;
            }
        }
        
        public VM_MacVal MacVal
        {
            get
            {
                return (VM_MacVal)VM;
            }
        }

        /// <summary>
        /// Stored independently of VM; assigning a new view model leaves the label as it was.
        /// </summary>
        public string EvLabel
        {
            get
            {
                return _EvLabel;
            }
            set
            {
                _EvLabel = value;
                DoPropertyChanged("EvLabel");
            }
        }

        public VM_StringVal StringVal
        {
            get
            {
                return (VM_StringVal)VM;
            }
        }

        public VM_EventVal EventVal
        {
            get
            {
                return (VM_EventVal)VM;
            }
        }

        public object EnumVal
        {
            get
            {
                return VM;
            }
        }

        public VM_IpVal IpVal
        {
            get
            {
                return (VM_IpVal)VM;
            }
        }

        public VM_MiosSlotVal MiosSlotVal
        {
            get
            {
                return (VM_MiosSlotVal)VM;
            }
        }

        public VM_PasswordVal PasswordVal
        {
            get
            {
                return (VM_PasswordVal)VM;
            }
        }

        /// <summary>
        /// VM is the single source for all typed accessors; none of them has a field of its own.
        /// </summary>
        public VM_BaseVal VM
        {
            get
            {
                return _VM;
            }
            set
            {
                // The field is assigned before any notification, so handlers that read VM or a
                // typed accessor see the new value.
                _VM = value;
                // VM is always raised, followed by at most one typed name. A view model of a type
                // not tested below raises only VM, and the previous type's accessor is not
                // notified: replacing a VM_BoolVal with a VM_IntVal raises VM and IntVal but not
                // BoolVal.
                DoPropertyChanged("VM");
                // Raises the change for the single matching typed accessor; VM_UIntVal is tested
                // before VM_IntVal so the more specific accessor is notified if one derives from
                // the other.
                if (_VM is VM_BoolVal)
                {
                    DoPropertyChanged("BoolVal");
                }
                else if (_VM is VM_UIntVal)
                {
                    DoPropertyChanged("UIntVal");
                }
                else if (_VM is VM_IntVal)
                {
                    DoPropertyChanged("IntVal");
                }
                else if (_VM is VM_DoubleVal)
                {
                    DoPropertyChanged("DoubleVal");
                }
                else if (_VM is VM_StringVal)
                {
                    DoPropertyChanged("StringVal");
                }
                else if (_VM is VM_EventVal)
                {
                    DoPropertyChanged("EventVal");
                }
                else if (_VM is VM_EnumVal)
                {
                    // EnumVal returns VM without a cast, so it stays readable for any type.
                    DoPropertyChanged("EnumVal");
                }
                else if (_VM is VM_MacVal)
                {
                    DoPropertyChanged("MacVal");
                }
                else if (_VM is VM_MiosSlotVal)
                {
                    DoPropertyChanged("MiosSlotVal");
                }
                else if( _VM is VM_PasswordVal)
                {
                    DoPropertyChanged("PasswordVal");
                }
                else if (_VM is VM_IpVal)
                {
                    DoPropertyChanged("IpVal");
                }
            }
        }
    }


    /// <summary>
    /// Column description; editing starts allowed, and ForceDisableEditing is a separate flag
    /// alongside it.
    /// </summary>
    public class C_ValTab_Column : PermissionsObject
    {
        string _ColName;
        /// <summary>
        /// The column's own view model; assigning it does not change any cell's VM.
        /// </summary>
        VM_BaseVal _VM;
        bool _ForceDisableEditing;
        /// <summary>
        /// Neither setter touches the other flag: setting ForceDisableEditing to true leaves
        /// AllowEditing reading true, so the code that reads them decides how they combine.
        /// </summary>
        bool _AllowEditing = true;
        
        public C_ValTab_Column ()
        {
        }
        
        public string ColName
        {
            get
            {
                return _ColName;
            }
            set
            {
                _ColName = value;
                DoPropertyChanged("ColName");
            }
        }

        public VM_BaseVal VM
        {
            get
            {
                return _VM;
            }
            set
            {
                _VM = value;
                DoPropertyChanged("VM");
            }
        }
        
        public bool AllowEditing
        {
            get
            {
                return _AllowEditing;
            }
            set
            {
                _AllowEditing = value;
                DoPropertyChanged("AllowEditing");
            }
        }

        public bool ForceDisableEditing
        {
            get
            {
                return _ForceDisableEditing;
            }
            set
            {
                _ForceDisableEditing = value;
                DoPropertyChanged("ForceDisableEditing");
            }
        }
    }


    /// <summary>
    /// One table row: a display name, optionally backed by a label, and the ordered cells shown in
    /// it.
    /// </summary>
    public class C_ValTab_Row : C_NotifyPropertyChanged
    {
        string _RowName;
        C_Label _RowLabel;
        /// <summary>
        /// Created once and exposed only through a getter, so the list is never replaced; adding or
        /// removing cells raises the collection's own notifications, not a Cells property change.
        /// </summary>
        private ObservableCollection<C_ValTab_Cell> _Cells = new ObservableCollection<C_ValTab_Cell>();


        public C_ValTab_Row ()
        {
        }

        /// <summary>
        /// With a label attached, the label text takes precedence and the stored name is ignored on
        /// read.
        /// </summary>
        public string RowName
        {
            get
            {
                // Checked on every read, so the label's current text is returned even after the
                // label has been changed directly.
                if(RowLabel!=null)
                {
                    return RowLabel.Text;
                }
                return _RowName;
            }
            set
            {
                // The stored name is kept even when a label is attached, so it comes back if the
                // label is removed: set RowName to "A" with a label attached, then set RowLabel to
                // null, and RowName reads "A".
                _RowName = value;
                DoPropertyChanged("RowName");
                if(RowLabel != null)
                {
                    // Writes through to the label, which also marks that label as used.
                    RowLabel.Text = value;
                }
            }
        }

        public C_Label RowLabel
        {
            get
            {
                return _RowLabel;
            }
            set
            {
                // Null is accepted and makes RowName fall back to the stored string.
                _RowLabel = value;
                DoPropertyChanged("RowLabel");
                // RowName depends on RowLabel, so bindings to it are refreshed too.
                DoPropertyChanged("RowName");
            }
        }
        
        public ObservableCollection<C_ValTab_Cell> Cells
        {
            get { return _Cells; }
        }

        /// <summary>
        /// Formats the name, then the cell count: a row named Temp with three cells gives
        /// "Temp[3]". With no label and no stored name, the name part is empty.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}[{1}]", RowName, Cells.Count());
        }
        
    }
}
