/*
 * VLAN settings for 107 ports: membership flags, forced and default VLAN IDs, and a security
 * switch, each stored by property through the inherited accessors.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortVlan107Config : PortVlanBaseConfig
    {
        /// <summary>
        /// Marked ValueDoNotDisplay, so membership is kept with the port but not shown among the
        /// displayed values.
        /// </summary>
        [ValueDoNotDisplay]
        public MultiBools Membership
        {
            get => (MultiBools)ReadProperty(() => Membership);
            set => WriteProperty(() => Membership, value);
        }

        public bool ForceVid
        {
            get => (bool)ReadProperty(() => ForceVid);
            set => WriteProperty(() => ForceVid, value);
        }

        /// <summary>
        /// 4095 is the largest value a 12-bit VLAN ID can hold.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(4095)]
        public int DefaultVid
        {
            get => (int)ReadProperty(() => DefaultVid);
            set => WriteProperty(() => DefaultVid, value);
        }

        public bool SecurityVlan
        {
            get => (bool)ReadProperty(() => SecurityVlan);
            set => WriteProperty(() => SecurityVlan, value);
        }
    }
}
