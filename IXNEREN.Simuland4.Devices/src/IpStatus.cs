using IXNEREN.Devices;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
    public class IpStatus : BaseNewConfig
    {
        /// <summary>
        /// Every part is created here, so consumers can read any section without a null check.
        /// Ports and Rings start empty.
        /// </summary>
        public IpStatus()
        {
            Ports = new PortsStatus();
            Supply = new SupplyStatusItem();
            ComIO = new ComIOStatusItem();
            Rstp = new RstpStatusItem();
            Rings = new RingStatusCollection();
            Topology = new TopologyStatusItem();
            System = new SystemStatusItem();
        }

        /// <summary>
        /// Representations of all available ports in device.
        /// </summary>
        public PortsStatus Ports { get; set; }

        /// <summary>
        /// Represenatation of Supply port in device.
        /// </summary>
        public SupplyStatusItem Supply { get; set; }

        /// <summary>
        /// Represenatation of ComIO port in device.
        /// </summary>
        public ComIOStatusItem ComIO { get; set; }
        public RstpStatusItem Rstp { get; set; }
        public RingStatusCollection Rings { get; set; }
        public TopologyStatusItem Topology { get; set; }
        public SystemStatusItem System { get; set; }
    }
}
