/*
 * Shared base for the Dot1x port status classes; adds no members.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortDot1xBaseStatus : PortBaseStatus
    {


    }
}
