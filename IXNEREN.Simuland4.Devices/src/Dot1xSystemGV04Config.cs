/*
 * Extends the system 802.1X settings with a choice of authentication method.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class Dot1xSystemGV04Config : Dot1xSystemConfig
    {
        /// <summary>
        /// Order 20 comes after the inherited Enabled at 10, so the two sort in that sequence
        /// wherever Order values are compared.
        /// </summary>
        [Order(20)]
        public Dot1xAuthenticationMethods AuthenticationMethod
        {
            get { return (Dot1xAuthenticationMethods)ReadProperty(() => this.AuthenticationMethod); }
            set { WriteProperty(() => this.AuthenticationMethod, value); }
        }

    }
}
