/*
 * Empty PortBaseConfig subclass that the port 802.1X PAE settings classes derive from.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class PortDot1xBaseConfig : PortBaseConfig
    {
    }
}
