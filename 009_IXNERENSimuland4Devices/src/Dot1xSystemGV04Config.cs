using System.Linq.Expressions;
using TranslatesIxneren;
using System.Waf.Foundation;
using System.Active;
using System.Active.Media;
using System.Validation;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Adds the choice of authentication method, placed after Enabled by its order.
    /// </summary>
    public class Dot1xSystemGV04Config : Dot1xSystemConfig
    {
        [Order(20)]
        public Dot1xAuthenticationMethods AuthenticationMethod
        {
            get { return (Dot1xAuthenticationMethods)ReadProperty(() => this.AuthenticationMethod); }
            set { WriteProperty(() => this.AuthenticationMethod, value); }
        }

    }
}
