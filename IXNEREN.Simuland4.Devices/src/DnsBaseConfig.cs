/*
 * Empty BaseConfig subclass that the DNS settings classes derive from.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class DnsBaseConfig : BaseConfig
    {
    }
}
