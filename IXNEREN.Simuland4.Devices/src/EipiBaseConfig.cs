/*
 * Empty BaseConfig subclass that the Eipi settings classes derive from.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class EipiBaseConfig : BaseConfig
    {

    }

}
