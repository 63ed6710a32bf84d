/*
 * Overrides all eight properties of IpIxnerenConfig with the same ReadProperty and WriteProperty
 * bodies, so that only their attributes differ. Mac, DoBoot and DoRestart stay read-only and
 * hidden, and IpManagement gains ValueDoNotDisplay. Three VLAN-related values are added, each
 * stored through the same lambda-keyed path.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class IpIxnerenConfigV55 : IpIxnerenConfig
    {
        [ValueReadOnly()]
        [ValueDoNotDisplay()]
        public override MacAddr Mac
        {
            get => (MacAddr)ReadProperty(() => Mac);
            set => WriteProperty(() => Mac, value);
        }
        /// <summary>
        /// Ip, Mask, Gw and IcmpReply are overridden without attributes, so their bodies simply
        /// repeat the base storage path.
        /// </summary>
        public override IpAddr Ip
        {
            get => (IpAddr)ReadProperty(() => Ip);
            set => WriteProperty(() => Ip, value);
        }
        public override IpMask Mask
        {
            get => (IpMask)ReadProperty(() => Mask);
            set => WriteProperty(() => Mask, value);
        }
        public override IpAddr Gw
        {
            get => (IpAddr)ReadProperty(() => Gw);
            set => WriteProperty(() => Gw, value);
        }
        public override bool IcmpReply
        {
            get => (bool)ReadProperty(() => IcmpReply);
            set => WriteProperty(() => IcmpReply, value);
        }
        [ValueDoNotDisplay()]
        public override bool IpManagement
        {
            get => (bool)ReadProperty(() => IpManagement);
            set => WriteProperty(() => IpManagement, value);
        }
        [ValueReadOnly()]
        [ValueDoNotDisplay()]
        public override bool DoBoot
        {
            get => (bool)ReadProperty(() => DoBoot);
            set => WriteProperty(() => DoBoot, value);
        }
        [ValueReadOnly()]
        [ValueDoNotDisplay()]
        public override bool DoRestart
        {
            get => (bool)ReadProperty(() => DoRestart);
            set => WriteProperty(() => DoRestart, value);
        }
        public bool VlanEnable
        {
            get => (bool)ReadProperty(() => VlanEnable);
            set => WriteProperty(() => VlanEnable, value);
        }
        /// <summary>
        /// The range 0 to 7 gives eight values, which fit in three bits.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(7)]
        public int Pid
        {
            get => (int)ReadProperty(() => Pid);
            set => WriteProperty(() => Pid, value);
        }
        /// <summary>
        /// The range 0 to 4095 gives 4096 values, which fit in twelve bits.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(4095)]
        public int Vid
        {
            get => (int)ReadProperty(() => Vid);
            set => WriteProperty(() => Vid, value);
        }
    }
}
