using System.Linq.Expressions;
using TranslatesIxneren;
using System.Waf.Foundation;
using System.Active;
using System.Active.Media;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Common base for all Eipi device settings groups.
    /// </summary>
    public class EipiBaseConfig : BaseConfig
    {

    }

}
