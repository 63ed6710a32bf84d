/*
 * Empty intermediate type through which RSTP port statuses derive from PortBaseStatus.
 */
using static IXNEREN.Simuland4.Devices.PortBaseStatus;

namespace IXNEREN.Simuland4.Devices
{
    public class TopologyRstpStatus : PortBaseStatus
    {
    }
}
