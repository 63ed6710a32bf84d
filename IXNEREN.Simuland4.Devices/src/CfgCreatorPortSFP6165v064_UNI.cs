/*
 * Adapts the 6165 SFP port creator to UNI bindings. Rate-in, rate-out, VLAN, ATU and mirror
 * configs are built from the types returned here. SetConfigRW binds their properties to
 * PgmRateUni*, PgmPortVlanUni and PgmRegUniSwitchPort objects keyed on PgmPortIndex. Every other
 * type is handed to CfgCreatorPortSFP6165v064 unchanged.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPortSFP6165v064_UNI : CfgCreatorPortSFP6165v064
    {
        public CfgCreatorPortSFP6165v064_UNI(int idx, int[] remap):
            base(idx, remap)
        {
        }

        protected override PortRateInBaseConfig NewRateIn()
        {
            return new PortRateIn6097100TxConfig();
        }

        protected override PortRateOutBaseConfig NewRateOut()
        {
            return new PortRateOut6097100TxConfigV01();
        }

        protected override PortVlanBaseConfig NewVlan()
        {
            return new PortVlan6097V03Config();
        }

        protected override PortAtuBaseConfig NewAtu()
        {
            return new PortAtu6097ConfigV065();
        }

        protected override PortMirrorBaseConfig NewMirror()
        {
            // With EnabledMirror false this returns null, so no mirror config comes from this
            // factory.
            if (this.EnabledMirror) return new PortMirrorV01Config();

            return null;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Five exact types are claimed here; a type derived from any of them, or any other
            // type, goes to the base.
            if (!c.GetType().Equals(typeof(PortRateIn6097100TxConfig))
                && !c.GetType().Equals(typeof(PortRateOut6097100TxConfigV01))
                && !c.GetType().Equals(typeof(PortVlan6097V03Config))
                && !c.GetType().Equals(typeof(PortAtu6097ConfigV065))
                && !c.GetType().Equals(typeof(PortMirrorV01Config)))
            {
                base.SetConfigRW(c);
                return;
            }

            if (c.GetType().Equals(typeof(PortRateIn6097100TxConfig)))
            {
                PortRateIn6097100TxConfig cc = (PortRateIn6097100TxConfig)c;
                // Rate configs use the same pairing as CfgCreatorPort1000T6393v067: RateLimit with
                // 0 and Limit with 1.
                SetCfgRW.Invoke(() => cc.RateLimit, new IXNEREN.Simuland4.Devices.PgmRateUniIngress(PgmPortIndex, 0));
                SetCfgRW.Invoke(() => cc.Limit, new IXNEREN.Simuland4.Devices.PgmRateUniIngress(PgmPortIndex, 1));
            }
            else if (c.GetType().Equals(typeof(PortRateOut6097100TxConfigV01)))
            {
                PortRateOut6097100TxConfigV01 cc = (PortRateOut6097100TxConfigV01)c;
                SetCfgRW.Invoke(() => cc.RateLimit, new IXNEREN.Simuland4.Devices.PgmRateUniEgress(PgmPortIndex, 0));
                SetCfgRW.Invoke(() => cc.Limit, new IXNEREN.Simuland4.Devices.PgmRateUniEgress(PgmPortIndex, 1));
            }
            else if (c.GetType().Equals(typeof(PortVlan6097V03Config)))
            {
                PortVlan6097V03Config cc = (PortVlan6097V03Config)c;
                // Membership is the only VLAN property bound through PgmPortVlanUni, which also
                // receives PgmPortCount; the rest use PgmRegUniSwitchPort with PgmPortIndex and
                // two or three numbers.
                SetCfgRW.Invoke(() => cc.Membership, new IXNEREN.Simuland4.Devices.PgmPortVlanUni(PgmPortIndex, PgmPortCount));
                SetCfgRW.Invoke(() => cc.Priority, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 7, 15, 13));
                // InitialPriority and Mode, like EgressMode below, pass a converter object as the
                // last argument, while ForceVid, DiscardTag and DiscardUnTag pass only two
                // numbers.
                SetCfgRW.Invoke(() => cc.InitialPriority, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 4, 6, 4, new IXNEREN.Simuland4.Devices.PgmRegUniConverter_PortInitialPriority()));
                SetCfgRW.Invoke(() => cc.ForceVid, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 7, 12));
                SetCfgRW.Invoke(() => cc.DefaultVid, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 7, 11, 0));
                SetCfgRW.Invoke(() => cc.Mode, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 8, 11, 10, new IXNEREN.Simuland4.Devices.PgmRegUniConverter_PortVlan6097Mode()));
                SetCfgRW.Invoke(() => cc.DiscardTag, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 8, 9));
                SetCfgRW.Invoke(() => cc.DiscardUnTag, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 8, 8));
            }
            else if (c.GetType().Equals(typeof(PortAtu6097ConfigV065)))
            {
                PortAtu6097ConfigV065 cc = (PortAtu6097ConfigV065)c;
                // ATU settings follow the same PgmRegUniSwitchPort pattern: LearnDisable and
                // MapUsingDa take two numbers, and EgressMode takes three numbers and a converter.
                SetCfgRW.Invoke(() => cc.LearnDisable, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 6, 11));
                SetCfgRW.Invoke(() => cc.MapUsingDa, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 8, 7));
                SetCfgRW.Invoke(() => cc.EgressMode, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 4, 3, 2, new IXNEREN.Simuland4.Devices.PgmRegUniConverter_PortAtu6097EgressMode()));
            }
            else if (c.GetType().Equals(typeof(PortMirrorV01Config)))
            {
                PortMirrorV01Config cc = (PortMirrorV01Config)c;
                // The two mirror sources differ only in the second number, 4 for ingress and 5 for
                // egress.
                SetCfgRW.Invoke(() => cc.IngressSrc, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 8, 4));
                SetCfgRW.Invoke(() => cc.EgressSrc, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 8, 5));
            }
        }
    }
}
