/*
 * View model for showing one device's status, filled by assigning DevAny. Each assignment with a
 * device calls FillRoot with this object and writes timestamps to the console before and after the
 * fill. Dev and DevIxneren are stored independently, and IsDeviceInDevelopment answers false when
 * no Dev is set.
 */
using System;
using System.Collections.Generic;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Projects
{
    public class VM_DeviceStatus : C_NotifyPropertyChanged, IVM_DeviceCommon
    {
        #region ProjectName (IVM_DeviceCommon)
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


        #region DevAny
        Dev_StatusAny _DevAny;
        public Dev_StatusAny DevAny
        {
            get
            {
                return _DevAny;
            }
            // Unlike the config view model, this setter neither clears MyRoot.Groups nor unhooks
            // the previous device, and it passes no permissions or backups. A null value only
            // raises the notification and logs the first timestamp.
            set
            {
                _DevAny = value;
                DoPropertyChanged("DevAny");
                // The format gives minutes, seconds and ten-thousandths of a second, so the two
                // lines show how long FillRoot took.
                Console.WriteLine(string.Format("VM_DeviceStatus(1): {0:mm:ss:ffff}", DateTime.Now));
                if (_DevAny != null)
                {
                    _DevAny.FillRoot(this);
                    Console.WriteLine(string.Format("VM_DeviceStatus(2): {0:mm:ss:ffff}", DateTime.Now));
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
                // Also announces IsDeviceInDevelopment, because that value is read from Dev.
                _Dev = value;
                DoPropertyChanged("Dev");
                DoPropertyChanged("IsDeviceInDevelopment");
            }
        }
        #endregion Dev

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

        #region DevIxneren
        /// <summary>
        /// Kept apart from Dev: setting one does not change the other or raise the other's
        /// notification.
        /// </summary>
        Cfg_DeviceIxneren _DevIxneren = null;
        public Cfg_DeviceIxneren DevIxneren
        {
            get
            {
                return _DevIxneren;
            }
            set
            {
                _DevIxneren = value;
                DoPropertyChanged("DevIxneren");
            }
        }
        #endregion DevIxneren

        #region IsDeviceInDevelopment
        public bool IsDeviceInDevelopment
        {
            get
            {
                if (Dev == null)
                    return false;
                else
                    return Dev.IsDeviceInDevelopment;
            }
        }
        #endregion IsDeviceInDevelopment

    }
}
