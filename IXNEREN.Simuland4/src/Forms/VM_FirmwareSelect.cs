/*
 * Offers one copy of a given device for each firmware version listed for its product, so the user
 * can pick one as SelectedDevice.
 */
using IXNEREN.Controls;
using IXNEREN.Devices.Resources;
using IXNEREN.Projects;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;
using System.Collections.ObjectModel;
using System.Windows.Controls;


namespace IXNEREN.Simuland4.Forms
{
    public class VM_FirmwareSelect : VM_BaseForm
    {
        public VM_FirmwareSelect()
        {
        }
        public ObservableCollection<Cfg_DeviceIxneren> Devices { get { return _Devices; } }

        private Cfg_DeviceIxneren _SelectedDevice;
        private ObservableCollection<Cfg_DeviceIxneren> _Devices = new ObservableCollection<Cfg_DeviceIxneren>();
        public Cfg_DeviceIxneren SelectedDevice
        {
            get { return _SelectedDevice; }
            set
            {
                _SelectedDevice = value;
                DoPropertyChanged("SelectedDevice");
            }
        }
        /// <summary>
        /// Replaces the list with clones of d, one per version; the version string is the bare
        /// number, e.g. 7 gives "7", not the "7.0" form used for Mios devices. An empty version
        /// list leaves Devices empty, and SelectedDevice is not reset here.
        /// </summary>
        public void CreateDevice(Cfg_DeviceIxneren d)
        {
            var arr = DeviceConfigHelper.GetFirmwareList(d.IxnerenProduct);
            Devices.Clear();
            foreach (int s in arr)
            {
                var c = d.CloneMe();
                c.IxnerenVersion = s;
                c.FwVerDeviceString = $"{s}";
                Devices.Add(c);
            }
        }
    }
}
