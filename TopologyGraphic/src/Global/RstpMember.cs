/*
 * Topology member for a device that is given once at construction and has no ring handling.
 */
using ShareIxneren.Interfaces;

namespace TopologyGraphic.Global
{
    class RstpMember : TopologyMember
    {
        public RstpMember(IDevice device)
        {
            Device = device;
        }
    }
}
