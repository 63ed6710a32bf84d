/*
 * Same settings as the V02 type, as a distinct type with no added members.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortVlan6097V03Config : PortVlan6097V02Config
    {
    }
}
