/*
 * Implements Version through ReadProperty and WriteProperty, marked for radio-button display.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class SnmpSwitchConfig : SnmpBaseConfig
    {
        [ValueRadioButton]
        public override SnmpConfigVersion Version
        {
            get { return (SnmpConfigVersion)ReadProperty(() => Version); }
            set { WriteProperty(() => Version, value); }
        }
    }
}
