using System.Linq.Expressions;
using TranslatesIxneren;
using System.Waf.Foundation;
using System.Active;
using System.Active.Media;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Common base for the per-port 802.1X settings variants.
    /// </summary>
    public class PortDot1xBaseConfig : PortBaseConfig
    {
    }
}
