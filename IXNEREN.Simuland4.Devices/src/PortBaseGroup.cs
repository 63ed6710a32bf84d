/*
 * Holds a port name, and exposes the index only through the IPortConfig interface.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortBaseGroup : IPortConfig
    {
        int IPortConfig.PortIndex { get; set; }

        public string PortName { get; set; }
    }
}
