/*
 * VLAN settings for 6097 ports: default priority and VLAN ID, a mode, and switches for forcing the
 * VID and for discarding tagged or untagged frames.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortVlan6097Config : PortVlanBaseConfig
    {
        /// <summary>
        /// 0 to 7 matches the 3-bit priority field of a VLAN tag.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(7)]
        public int Priority
        {
            get => (int)ReadProperty(() => Priority);
            set => WriteProperty(() => Priority, value);
        }

        public bool ForceVid
        {
            get => (bool)ReadProperty(() => ForceVid);
            set => WriteProperty(() => ForceVid, value);
        }

        [ValueMinValue(0)]
        [ValueMaxValue(4095)]
        public int DefaultVid
        {
            get => (int)ReadProperty(() => DefaultVid);
            set => WriteProperty(() => DefaultVid, value);
        }

        /// <summary>
        /// Stored as an object and cast back to the PortVlan6097Mode enum on read.
        /// </summary>
        public PortVlan6097Mode Mode
        {
            get => (PortVlan6097Mode)ReadProperty(() => Mode);
            set => WriteProperty(() => Mode, value);
        }

        public bool DiscardTag
        {
            get => (bool)ReadProperty(() => DiscardTag);
            set => WriteProperty(() => DiscardTag, value);
        }

        public bool DiscardUnTag
        {
            get => (bool)ReadProperty(() => DiscardUnTag);
            set => WriteProperty(() => DiscardUnTag, value);
        }
    }
}
