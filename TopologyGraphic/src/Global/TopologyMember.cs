/*
 * Base for every topology member, holding the device it represents; any code in the same assembly
 * can set that device.
 */
using ShareIxneren.Interfaces;

namespace TopologyGraphic.Global
{
    abstract class TopologyMember
    {
        internal IDevice Device { get; set; }
    }
}
