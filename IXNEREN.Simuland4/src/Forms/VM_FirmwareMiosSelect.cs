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
    public class VM_FirmwareMiosSelect : VM_BaseForm
    {
        public VM_FirmwareMiosSelect()
        {
        }
        public ObservableCollection<Cfg_DeviceMios> Devices { get { return _Devices; } }

        private Cfg_DeviceMios _SelectedDevice;
        private ObservableCollection<Cfg_DeviceMios> _Devices = new ObservableCollection<Cfg_DeviceMios>();
        public Cfg_DeviceMios SelectedDevice
        {
            get { return _SelectedDevice; }
            set
            {
                _SelectedDevice = value;
                DoPropertyChanged("SelectedDevice");
            }
        }
        /// <summary>
        /// Replaces the list with clones of d; e.g. versions [3, 4] give two clones with version
        /// strings "3.0" and "4.0". An empty version list leaves Devices empty, and SelectedDevice
        /// is not reset here.
        /// </summary>
        public void CreateDevice(Cfg_DeviceMios d)
        {
            var arr = DeviceConfigHelper.GetFirmwareMiosList(d.MiosProduct);
            Devices.Clear();
            foreach (int s in arr)
            {
                var c = d.CloneMe();
                c.MiosVersion = s;
                c.FwVerDeviceString = $"{s}.0";
                Devices.Add(c);
            }
        }
    }
}
