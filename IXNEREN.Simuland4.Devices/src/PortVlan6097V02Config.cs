/*
 * Extends the 6097 VLAN settings with an initial-priority choice held as a PortInitialPriority
 * enum.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortVlan6097V02Config : PortVlan6097Config
    {
        public PortInitialPriority InitialPriority
        {
            get => (PortInitialPriority)ReadProperty(() => InitialPriority);
            set => WriteProperty(() => InitialPriority, value);
        }
    }
}
