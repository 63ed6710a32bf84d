/*
 * DeviceConfig_Base holds an observable list of config items; DeviceConfig_Ixneren adds the device
 * it describes and raises a change notification when the device is replaced.
 */
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;
using ShareIxneren;
using System.Collections.ObjectModel;
using IXNEREN.Share;

namespace IXNEREN.Projects
{
    public class DeviceConfig_Base : C_NotifyPropertyChanged
    {
        public ObservableCollection<CI_Base> MyItems { get { return _MyItems; } }
        /// <summary>
        /// Created once with the object and exposed read-only, so bindings keep the same list and
        /// only its contents change.
        /// </summary>
        private ObservableCollection<CI_Base> _MyItems = new ObservableCollection<CI_Base>();
    }
    public class DeviceConfig_Ixneren : DeviceConfig_Base
    {

        Cfg_DeviceIxneren _MyDevice;
        public Cfg_DeviceIxneren MyDevice
        {
            get
            {
                return _MyDevice;
            }
            set
            {
                _MyDevice = value;
                DoPropertyChanged("MyDevice");
            }
        }

        public DeviceConfig_Ixneren(Cfg_DeviceIxneren dm)
        {
            MyDevice = dm;
        }
    }

}
