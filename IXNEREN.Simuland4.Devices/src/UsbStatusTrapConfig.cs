/*
 * USB status trap configuration holding one flag, kept through ReadProperty and WriteProperty.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class UsbStatusTrapConfig : TrapBaseConfig
    {
        public bool Enabled { get { return ((bool)(ReadProperty(() => this.Enabled))); } set { WriteProperty(() => this.Enabled, value); } }   // bool
    }
}
