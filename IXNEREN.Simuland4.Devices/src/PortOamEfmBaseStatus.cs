/*
 * Shared base for OamEfm port status; adds no members of its own.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortOamEfmBaseStatus : PortBaseStatus
    {


    }
}
