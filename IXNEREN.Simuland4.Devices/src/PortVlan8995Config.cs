/*
 * VLAN settings for 8995 ports: priority, CFI bit, VLAN ID and tag handling for the port, plus
 * ingress filtering and a switch to discard frames whose VID differs from the port's.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortVlan8995Config : PortVlanBaseConfig
    {
        /// <summary>
        /// 0 to 7 fits the 3-bit priority field. Vid below likewise fits the 12-bit VLAN ID.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(7)]
        public int Priority
        {
            get => (int)ReadProperty(() => Priority);
            set => WriteProperty(() => Priority, value);
        }

        public bool CfiBit
        {
            get => (bool)ReadProperty(() => CfiBit);
            set => WriteProperty(() => CfiBit, value);
        }

        [ValueMinValue(0)]
        [ValueMaxValue(4095)]
        public int Vid
        {
            get => (int)ReadProperty(() => Vid);
            set => WriteProperty(() => Vid, value);
        }

        /// <summary>
        /// Stored as an object and cast back to the PortVlan8995Tag enum on read.
        /// </summary>
        public PortVlan8995Tag Tag
        {
            get => (PortVlan8995Tag)ReadProperty(() => Tag);
            set => WriteProperty(() => Tag, value);
        }

        public bool IngressVlanFiltering
        {
            get => (bool)ReadProperty(() => IngressVlanFiltering);
            set => WriteProperty(() => IngressVlanFiltering, value);
        }

        public bool DiscardNonPvid
        {
            get => (bool)ReadProperty(() => DiscardNonPvid);
            set => WriteProperty(() => DiscardNonPvid, value);
        }
    }
}
