using System.Linq.Expressions;
using TranslatesIxneren;
using System.Waf.Foundation;
using System.Active;
using System.Active.Media;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Common base for 802.1X system settings.
    /// </summary>
    public class Dot1xBaseConfig : BaseConfig
    {
    }
}
