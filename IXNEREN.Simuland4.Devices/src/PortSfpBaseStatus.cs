/*
 * Empty port status base; its indexed key comes from PortBaseStatus.
 */
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
    public class PortSfpBaseStatus : PortBaseStatus
    {

    }
}
