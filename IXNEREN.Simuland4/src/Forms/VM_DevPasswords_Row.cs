/*
 * One row of the device-password list, pairing a device configuration with its authentication
 * settings and a free text value. Each setter stores its value and raises a change notification
 * named after the property; the constructor sets nothing, so all three start null.
 */
using IXNEREN.Controls;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;
using System.Windows.Controls;

namespace IXNEREN.Simuland4.Forms
{
    public class VM_DevPasswords_Row: VM_BaseControl
    {
        public VM_DevPasswords_Row()
        { }
        private Cfg_DeviceIxneren _Device;
        public Cfg_DeviceIxneren Device
        {
            get { return _Device; }
            set
            {
                _Device = value;
                DoPropertyChanged("Device");
            }
        }
        private string _Test;
        public string Test
        {
            get { return _Test; }
            set
            {
                _Test = value;
                DoPropertyChanged("Test");
            }
        }
        private Cfg_AuthIxneren _Auth;
        public Cfg_AuthIxneren Auth
        {
            get { return _Auth; }
            set
            {
                _Auth = value;
                DoPropertyChanged("Auth");
            }
        }

    }
}
