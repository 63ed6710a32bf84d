/*
 * Base for devices that sit in rings: AddRing and RemoveRing here only raise the join or leave
 * event carrying this member and the ring, and report false. Derived members override them to
 * update their own ring set first and return whether anything changed.
 */
using IXNEREN.Share;
using ShareIxneren.Interfaces;

namespace TopologyGraphic.Global
{      
    abstract class RingMember : TopologyMember
    {
        #region Internal Events
        internal event RingMemberEventHandler DeviceCameIntoRingEvent;
        /// <summary>
        /// With no subscribers the event is null and nothing happens.
        /// </summary>
        void OnDeviceCameIntoRingEvent(IxnerenRing protocol)
        {
            if (DeviceCameIntoRingEvent != null)
            {
                DeviceCameIntoRingEvent(this, new RingMemberEventArgs(this, protocol));
            }
        }

        internal event RingMemberEventHandler DeviceLeaveRingEvent;
        void OnDeviceLeaveRingEvent(IxnerenRing protocol)
        {
            if (DeviceLeaveRingEvent != null)
            {
                DeviceLeaveRingEvent(this, new RingMemberEventArgs(this, protocol));
            }
        }
        #endregion

        #region Internal Methods

        internal virtual bool AddRing(IxnerenRing protocol)
        {
            OnDeviceCameIntoRingEvent(protocol);
            return false;
        }

        internal virtual bool RemoveRing(IxnerenRing protocol)
        {
            OnDeviceLeaveRingEvent(protocol);
            return false;
        }
        #endregion

    }
}
