using System.Collections.Generic;
using System.Linq;
using ShareIxneren.Interfaces;

namespace IXNEREN.Share
{
    /// <summary>
    /// Ring protocol running on two ports.
    /// </summary>
    public class IxnerenRing : TopologyProtocol
    {
        public IxnerenRing() : base()
        {
            // Two slots, port1 and port2, both null until assigned.
            UsedPorts = new string[2];
        }

        public IxnerenRing(int ringID, RingVersion version) : this()
        {
            RingID = ringID;
            RingVersion = version;
        }

        public int RingIndex { get; set; }
        public int RingID { get; set; }
        public RingVersion RingVersion { get; set; }

        public bool RingEnabled { get; set; }

        /// <summary>
        /// Used Ports List: [0] = port1 [1] = port2
        /// </summary>
        public string[] UsedPorts { get; set; }

        /// <summary>
        /// Ports whose available protocols include a IxnerenRing with the same RingIndex. RingID and
        /// RingVersion are not compared. The order follows the device's collection.
        /// </summary>
        public static string[] GetPortsForProtocol(IDeviceIxneren deviceIxneren, IxnerenRing ringInfo)
        {
            var lklPortProtocols = deviceIxneren.ProtocolsAvailableOnPorts;

            var ports = lklPortProtocols
                .Where(x => x.Value.Any(y => y is IxnerenRing && Equals((y as IxnerenRing).RingIndex, ringInfo.RingIndex)))
                .Select(z => z.Key)
                .ToArray();

            return ports;
        }
    }
}
