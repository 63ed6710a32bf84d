/*
 * Overrides the supplicant password with its own Order of 80 and a declared MaxLength of 32,
 * keeping the ReadProperty and WriteProperty storage.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class PortDot1xSuppGV04Config : PortDot1xSuppConfig
    {
        [Order(80)]
        [PasswordValue(MaxLength=32)]
        public override string Password
        {
            get { return (string)ReadProperty(() => this.Password); }
            set { WriteProperty(() => this.Password, value); }
        }
    }
}
