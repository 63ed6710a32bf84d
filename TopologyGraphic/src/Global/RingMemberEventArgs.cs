/*
 * Pairs the member that changed with the ring it joined or left, for the ring member event
 * handlers.
 */
using IXNEREN.Share;

namespace TopologyGraphic.Global
{
    class RingMemberEventArgs
    {
        public RingMemberEventArgs(RingMember member, IxnerenRing protocol)
        {
            Member = member;
            Protocol = protocol;
        }
        public RingMember Member { get; set; }

        public IxnerenRing Protocol { get; set; }
    }

}
