/*
 * Empty BaseConfig subclass that the system-level 802.1X settings extend.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class Dot1xBaseConfig : BaseConfig
    {
    }
}
