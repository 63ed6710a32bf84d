/*
 * Declares an assembly-internal handler signature taking a sender and RingMemberEventArgs.
 */
namespace TopologyGraphic.Global
{
    internal delegate void RingMemberEventHandler(object sender, RingMemberEventArgs e);
}
