/*
 * Adds two stored boolean settings, RxEnable and TxEnable, to what PortControlTwistConfig
 * provides, each read and written through the inherited ReadProperty and WriteProperty.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortControl100Tx8995Config : PortControlTwistConfig
    {
        public bool RxEnable
        {
            get
            {
                return (bool)ReadProperty(() => this.RxEnable);
            }
            set
            {
                WriteProperty(() => this.RxEnable, value);
            }
        }

        public bool TxEnable
        {
            get
            {
                return (bool)ReadProperty(() => this.TxEnable);
            }
            set
            {
                WriteProperty(() => this.TxEnable, value);
            }
        }
    }
}
