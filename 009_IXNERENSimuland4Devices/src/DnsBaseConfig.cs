using System.Linq.Expressions;
using TranslatesIxneren;
using System.Waf.Foundation;
using System.Active;
using System.Active.Media;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Common base for DNS settings, so device variants share one type.
    /// </summary>
    public class DnsBaseConfig : BaseConfig
    {
    }
}
