/*
 * View model for configuring one device, bound by the device config view. Assigning DevAny
 * rebuilds the group tree under MyRoot: it hands over the click handler and Permissions, has the
 * device fill the tree and its backups, normalises the change and null flags, and selects the
 * first group. Dev supplies the project, development and reboot state, which is passed through
 * with safe answers when no device is set. The backup lists and selections feed
 * CompareButtonIsEnabled, and both it and IsBackup subscribe on their first read to keep
 * themselves current.
 */
using System;
using System.Collections.Generic;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using System.Collections.ObjectModel;
using System.Linq;
using DeviceGenerator;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
namespace IXNEREN.Projects
{
    /// <summary>
    /// Implements IVM_DeviceCommon, which is what device objects receive in FillRoot and FillBackup
    /// to populate MyRoot and the other members.
    /// </summary>
    public class VM_DeviceConfig : C_NotifyPropertyChanged, IVM_DeviceCommon
    {
        #region ProjectName (IVM_DeviceCommon)
        /// <summary>
        /// Holds the literal text "ProjectName" until a caller assigns a name.
        /// </summary>
        string _ProjectName = "ProjectName";
        public string ProjectName
        {
            get
            {
                return _ProjectName;
            }
            set
            {
                _ProjectName = value;
                DoPropertyChanged("ProjectName");
            }
        }
        #endregion ProjectName (IVM_DeviceCommon)

        #region MyRoot (IVM_DeviceCommon)
        /// <summary>
        /// The tree root. It is not replaced when DevAny changes; its Groups collection is cleared
        /// and filled again.
        /// </summary>
        VM_Val_Group _MyRoot = new VM_Val_Group();
        public VM_Val_Group MyRoot
        {
            get
            {
                return _MyRoot;
            }
            set
            {
                _MyRoot = value;
                DoPropertyChanged("MyRoot");
            }
        }
        #endregion MyRoot (IVM_DeviceCommon)

        #region SelectedGroup (IVM_DeviceCommon)
        private VM_Val_Group _SelectedGroup;
        public VM_Val_Group SelectedGroup
        {
            get
            {
                return _SelectedGroup;
            }
            set
            {
                _SelectedGroup = value;
                DoPropertyChanged("SelectedGroup");
            }
        }
        #endregion SelectedGroup (IVM_DeviceCommon)

        #region Permissions (IVM_DeviceCommon)
        /// <summary>
        /// It is copied into DevAny when DevAny is assigned, so it must be set first; changing it
        /// later does not reach a device that is already attached.
        /// </summary>
        PermissionSettings _Permissions;
        public PermissionSettings Permissions
        {
            get
            {
                return _Permissions;
            }
            set
            {
                _Permissions = value;
                DoPropertyChanged("Permissions");
            }
        }
        #endregion Permissions (IVM_DeviceCommon)

        #region CanWriteToDevice
        /// <summary>
        /// These flags and the operation flags below only store and announce what callers set;
        /// nothing in this class reads them.
        /// </summary>
        bool _CanWriteToDevice = false;
        public bool CanWriteToDevice
        {
            get
            {
                return _CanWriteToDevice;
            }
            set
            {
                _CanWriteToDevice = value;
                DoPropertyChanged("CanWriteToDevice");
            }
        }
        #endregion CanWriteToDevice

        #region CanLoadFromFile
        bool _CanLoadFromFile = false;
        public bool CanLoadFromFile
        {
            get
            {
                return _CanLoadFromFile;
            }
            set
            {
                _CanLoadFromFile = value;
                DoPropertyChanged("CanLoadFromFile");
            }
        }
        #endregion CanLoadFromFile

        #region CanSaveToFile
        bool _CanSaveToFile = false;
        public bool CanSaveToFile
        {
            get
            {
                return _CanSaveToFile;
            }
            set
            {
                _CanSaveToFile = value;
                DoPropertyChanged("CanSaveToFile");
            }
        }
        #endregion CanSaveToFile

        #region DevAny
        Dev_ConfigAny _DevAny;
        /// <summary>
        /// Assign this before DevAny: its value is subscribed when DevAny is assigned and
        /// unsubscribed when DevAny is replaced. Because the unsubscribe uses the field's current
        /// value, replacing it while a device is attached leaves the earlier delegate on that
        /// device.
        /// </summary>
        public EventHandler ButtonClick;
        public Dev_ConfigAny DevAny
        {
            get
            {
                return _DevAny;
            }
            set
            {
                // The old device is detached first, so it no longer raises clicks into this view
                // model.
                if (_DevAny != null)
                {
                    _DevAny.ButtonClick -= ButtonClick;
                }
                _DevAny = value;
                // Raised before the tree is rebuilt, so the IsBackup handler, once subscribed,
                // updates ahead of the new groups; assigning null detaches the old device but
                // leaves its groups in MyRoot.
                DoPropertyChanged("DevAny");
                if (_DevAny != null)
                {
                    MyRoot.Groups.Clear();
                    _DevAny.ButtonClick += ButtonClick;
                    // The permissions are handed over before FillRoot and FillBackup run.
                    _DevAny.Permissions = Permissions;
                    _DevAny.FillRoot(this);
                    _DevAny.FillBackup(this);
                   
                    // The flags are normalised only after both fills, so the backup data added by
                    // FillBackup is included.
                    VM_Val_Group.FixAllIsChanged(MyRoot);
                    VM_Val_Group.FixAllIsNull(MyRoot);
                    // Null when the device added no groups.
                    SelectedGroup = MyRoot.Groups.FirstOrDefault();
                }
            }
        }


        #endregion DevAny
        #region Dev
        Cfg_Device _Dev = null;
        public Cfg_Device Dev
        {
            get
            {
                return _Dev;
            }
            set
            {
                // Raises the properties derived from Dev that the view binds to; the reboot timing
                // properties are not raised here and need RefreshVMProp.
                _Dev = value;
                DoPropertyChanged("Dev");
                DoPropertyChanged("BasedProject");
                DoPropertyChanged("IsBootRunningInSync");
                DoPropertyChanged("IsDeviceInDevelopment");
            }
        }
        #endregion Dev
        #region Control Error Info on segmant pbar

        #region IsOperationEnabled
        private bool _IsOperationEnabled = true;
        public bool IsOperationEnabled
        {
            get
            {
                return _IsOperationEnabled;
            }
            set
            {
                _IsOperationEnabled = value;
                DoPropertyChanged("IsOperationEnabled");
            }
        }
        #endregion IsOperationEnabled

        #endregion Control Error Info on segmant pbar

        #region AbortWriteOperationInProgress
        bool _AbortWriteOperationInProgress = false;
        public bool AbortWriteOperationInProgress
        {
            get
            {
                return _AbortWriteOperationInProgress;
            }
            set
            {
                _AbortWriteOperationInProgress = value;
                DoPropertyChanged("AbortWriteOperationInProgress");
            }
        }
        #endregion AbortWriteOperationInProgress
        #region IsUsb
        bool _IsUsb = false;
        public bool IsUsb
        {
            get
            {
                return _IsUsb;
            }
            set
            {
                _IsUsb = value;
                DoPropertyChanged("IsUsb");

            }
        }
        #endregion IsUsb

        #region MapAny
        /// <summary>
        /// The public field and the property share one dictionary, which is created once and never
        /// replaced.
        /// </summary>
        public Dictionary<VM_BaseVal, object> _MapAny = new Dictionary<VM_BaseVal, object>();
        public Dictionary<VM_BaseVal, object> MapAny
        {
            get
            {
                return _MapAny;
            }
        }
        #endregion MapAny


        #region Backup/IBackup.
        #region BaseBackupsList
        private ObservableCollection<object> _baseBackupsList;
        public ObservableCollection<object> BaseBackupsList
        {
            get
            {
                if (_baseBackupsList == null)
                {
                    // The first read assigns through the setter, so the new empty list is
                    // announced to bindings.
                    BaseBackupsList = new ObservableCollection<object>();
                }
                return _baseBackupsList;
            }
            set
            {
                _baseBackupsList = value;
                DoPropertyChanged(nameof(BaseBackupsList));
            }
        }
        #endregion BaseBackupsList

        #region DisplayedBackupsList

        private ObservableCollection<object> _displayedWithBackupsList;

        public ObservableCollection<object> DisplayedBackupsList
        {
            get
            {
                if (_displayedWithBackupsList == null)
                {
                    DisplayedBackupsList = new ObservableCollection<object>();
                }
                return _displayedWithBackupsList;
            }
            set
            {
                _displayedWithBackupsList = value;
                DoPropertyChanged(nameof(DisplayedBackupsList));
            }
        }



        #endregion DisplayedBackupsList

        #region BaseBackupSelected
        public object _baseBackupSelected;
        public object BaseBackupSelected
        {
            get
            {
                return _baseBackupSelected;
            }
            set
            {
                _baseBackupSelected = value;
                DoPropertyChanged(nameof(BaseBackupSelected));
            }
        }
        #endregion BaseBackupSelected

        #region DisplayBackupSelected
        private object _displayBackupSelected;
        public object DisplayBackupSelected
        {
            get
            {
                return _displayBackupSelected;
            }
            set
            {
                _displayBackupSelected = value;
                DoPropertyChanged(nameof(DisplayBackupSelected));
            }
        }
        #endregion DisplayBackupSelected

        #region BaseBackupUsed
        public object _baseBackupUsed;
        public object BaseBackupUsed
        {
            get
            {
                return _baseBackupUsed;
            }
            set
            {
                _baseBackupUsed = value;
                DoPropertyChanged(nameof(BaseBackupUsed));
            }
        }

        #endregion BaseBackupUsed

        #region DisplayBackupUsed
        private object _displayBackupUsed;
        public object DisplayBackupUsed
        {
            get
            {
                return _displayBackupUsed;
            }
            set
            {
                _displayBackupUsed = value;
                DoPropertyChanged(nameof(DisplayBackupUsed));
            }
        }

        #endregion DisplayBackupUsed

        #region CompareButtonIsEnabled
        /// <summary>
        /// Null until CompareButtonIsEnabled is first read; no change notifications are raised for
        /// it before then.
        /// </summary>
        private bool? _compareButtonIsEnabled;

        /// <summary>
        /// Returns false only when both the displayed and the base selections equal what is in use.
        /// Object.Equals treats two nulls as equal, so with nothing selected and nothing used the
        /// button is disabled.
        /// </summary>
        private bool ResolveCompareButtonIsEnabled()
        {
            if (Object.Equals(DisplayBackupSelected,DisplayBackupUsed) 
                && Object.Equals(BaseBackupSelected,BaseBackupUsed))
            {
                return false;
            }
            return true;
        }

        public bool CompareButtonIsEnabled
        {
            get
            {
                // The first read computes the value and subscribes once to this object's own
                // PropertyChanged, so later changes to any of the four selection properties
                // recompute it and raise a notification, even when the result is unchanged.
                if (_compareButtonIsEnabled == null)
                {
                    CompareButtonIsEnabled = ResolveCompareButtonIsEnabled();

                    PropertyChanged += (sender, e) =>
                    {
                        if(e.PropertyName == nameof(DisplayBackupSelected) ||
                            e.PropertyName == nameof(BaseBackupSelected) ||
                            e.PropertyName == nameof(DisplayBackupUsed) ||
                            e.PropertyName == nameof(BaseBackupUsed))
                        {
                            CompareButtonIsEnabled = ResolveCompareButtonIsEnabled();
                        }
                    };
                }
                return _compareButtonIsEnabled.Value;
            }
            private set
            {
                _compareButtonIsEnabled = value;
                DoPropertyChanged(nameof(CompareButtonIsEnabled));
            }
        }
        #endregion CompareButtonIsEnabled

        #region IsBackup
        /// <summary>
        /// Null until IsBackup is first read, which is when the DevAny watcher gets subscribed.
        /// </summary>
        public bool? _isBackup;

        public bool IsBackup
        {
            get
            {
                if (_isBackup == null)
                {
                    // The handler is subscribed before the first computation and fires on every
                    // later DevAny notification; the value is true only when the device is a
                    // Dev_BackupConfigIxneren.
                    PropertyChanged += (sender, e) =>
                    {
                        if (e.PropertyName == nameof(DevAny))
                        {
                            IsBackup = DevAny is Dev_BackupConfigIxneren;

                        }
                    };
                    
                    IsBackup = DevAny is Dev_BackupConfigIxneren;
                }

                return _isBackup.Value;
            }
            private set
            {
                _isBackup = value;

                DoPropertyChanged(nameof(IsBackup));
            }
        }
        #endregion IsBackup

        #region IsDeviceInDevelopment

        public Em_Common myEmCom;

        public bool IsDeviceInDevelopment
        {
            get
            {
                if (Dev == null)
                    return false;

                return Dev.IsDeviceInDevelopment;
            }
        }

        

        #endregion IsDeviceInDevelopment


        #region Boot commands

        /// <summary>
        /// The reboot properties below forward to Dev and answer false or null when no Dev is set.
        /// Of these, only IsBootRunningInSync is announced by the Dev setter; the others need
        /// RefreshVMProp.
        /// </summary>
        public bool IsBootRunningInSync
        {
            get
            {
                if (Dev == null)
                    return false;

                return Dev.IsBootRunningInSync;
            }
        }

        public int? DoRebootAfterSecs
        {
            get
            {
                if (Dev == null)
                    return null;
                return Dev.DoRebootAfterSecs;
            }
        }

        public int? WillRebootInSecs
        {
            get
            {
                if (Dev == null)
                    return null;
                return Dev.WillRebootInSecs;
            }
        }

        public int? LastRebootInSecsReadValue
        {
            get
            {
                if (Dev == null)
                    return null;

                return Dev.LastRebootInSecsReadValue;
            }
        }

        public bool IsDelayedRebootPending
        {
            get
            {
                if (Dev == null)
                    return false;
                return Dev.IsDelayedRebootPending;
            }
        }

        public bool StartRebootBeforeEachWrite
        {
            get
            {
                if (Dev == null)
                    return false;
                return Dev.StartRebootBeforeEachWrite;
            }
            
        }

        #endregion Boot commands


        #endregion

        /// <summary>
        /// Lets outside code raise a notification for a property whose source lives in Dev, such as
        /// WillRebootInSecs after the device state changes.
        /// </summary>
        public void RefreshVMProp(string propertyName)
        {
            DoPropertyChanged(propertyName);
        }


        public E_Projects BasedProject
        {
            get
            {
                // Only a Cfg_DeviceIxneren carries a project; any other device, or none, gives
                // default(E_Projects), the enum's zero value.
                if (Dev is Cfg_DeviceIxneren)
                {
                    return (Dev as Cfg_DeviceIxneren).BasedProject;
                }
                else
                {
                    return default(E_Projects);
                }
            }
        }
    }

}
