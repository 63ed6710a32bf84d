/*
 * Replaces the rate-limit, VLAN, ATU and mirror config types of the V064 PoE port, and binds them
 * to UNI programmers. These are addressed by PgmPortIndex rather than PortIndex. A mirror config
 * exists only while EnabledMirror is set; otherwise NewMirror returns null. Any type not matched
 * here, such as the status and HiPP PoE control, goes to the V064 bindings in the base class.
 */
using IXNEREN.Share;
using System;

namespace IXNEREN.Simuland4.Devices
{
    internal class CfgCreatorPort100TxPoeuS6097V064_UNI : CfgCreatorPort100TxPoeuS6097V064
    {
        public CfgCreatorPort100TxPoeuS6097V064_UNI (int idx, int[] remap, PortPoeMType poeType = PortPoeMType.HiPoE_PlusPlus) : base(idx, remap, poeType) { }

        protected override PortRateInBaseConfig NewRateIn() { return new PortRateIn6097100TxConfig(); }
        protected override PortRateOutBaseConfig NewRateOut() { return new PortRateOut6097100TxConfigV01(); }
        protected override PortVlanBaseConfig NewVlan() { return new PortVlan6097V03Config(); }
        protected override PortAtuBaseConfig NewAtu() { return new PortAtu6097ConfigV065(); }
        protected override PortMirrorBaseConfig NewMirror()
        {
            if (EnabledMirror)
            {
                return new PortMirrorV01Config();
            }
            return null;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortRateIn6097100TxConfig)))
            {
                PortRateIn6097100TxConfig cc = (PortRateIn6097100TxConfig)c;

                // Ingress and egress rate configs each bind two fields, selected by 0 and 1 on the
                // matching UNI rate programmer.
                SetCfgRW(() => cc.RateLimit, new PgmRateUniIngress(PgmPortIndex, 0));
                SetCfgRW(() => cc.Limit, new PgmRateUniIngress(PgmPortIndex, 1));
                return;
            }
            if (c.GetType().Equals(typeof(PortRateOut6097100TxConfigV01)))
            {
                PortRateOut6097100TxConfigV01 cc = (PortRateOut6097100TxConfigV01)c;

                SetCfgRW(() => cc.RateLimit, new PgmRateUniEgress(PgmPortIndex, 0));
                SetCfgRW(() => cc.Limit, new PgmRateUniEgress(PgmPortIndex, 1));
                return;
            }
            if (c.GetType().Equals(typeof(PortVlan6097V03Config)))
            {
                PortVlan6097V03Config cc = (PortVlan6097V03Config)c;

                // Membership is the only binding that also needs PgmPortCount, next to the port
                // index.
                SetCfgRW(() => cc.Membership, new PgmPortVlanUni(PgmPortIndex, PgmPortCount));
                SetCfgRW(() => cc.Priority, new PgmRegUniSwitchPort(PgmPortIndex, 7, 15, 13));
                // InitialPriority, Mode and EgressMode pass an extra converter object to their
                // PgmRegUniSwitchPort, which the other fields here do not.
                SetCfgRW(() => cc.InitialPriority, new PgmRegUniSwitchPort(PgmPortIndex, 4, 6, 4, new PgmRegUniConverter_PortInitialPriority()));
                SetCfgRW(() => cc.ForceVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 12));
                // DefaultVid and ForceVid share their second argument with Priority, but pass
                // different numbers after it.
                SetCfgRW(() => cc.DefaultVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 11, 0));
                SetCfgRW(() => cc.Mode, new PgmRegUniSwitchPort(PgmPortIndex, 8, 11, 10, new PgmRegUniConverter_PortVlan6097Mode()));
                SetCfgRW(() => cc.DiscardTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 9));
                SetCfgRW(() => cc.DiscardUnTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 8));
                return;
            }
            if (c.GetType().Equals(typeof(PortAtu6097ConfigV065)))
            {
                PortAtu6097ConfigV065 cc = (PortAtu6097ConfigV065)c;

                SetCfgRW(() => cc.LearnDisable, new PgmRegUniSwitchPort(PgmPortIndex, 6, 11));
                SetCfgRW(() => cc.MapUsingDa, new PgmRegUniSwitchPort(PgmPortIndex, 8, 7));
                SetCfgRW(() => cc.EgressMode, new PgmRegUniSwitchPort(PgmPortIndex, 4, 3, 2, new PgmRegUniConverter_PortAtu6097EgressMode()));
                return;
            }
            if (c.GetType().Equals(typeof(PortMirrorV01Config)))
            {
                PortMirrorV01Config cc = (PortMirrorV01Config)c;

                // Ingress and egress mirror sources take neighbouring numbers, 4 and 5, with the
                // same second argument 8.
                SetCfgRW(() => cc.IngressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 4));
                SetCfgRW(() => cc.EgressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 5));
                return;
            }
            base.SetConfigRW(c);
        }
    }
}
