/*
 * Builds the per-port config pages for this SFP port and binds each page property to a device
 * accessor. The New* factories pick the concrete page types, and SetConfigRW binds a page only
 * when its exact type is one of the five that the factories here return; any other page is passed
 * to the v071 parent. Rate, VLAN, address-learning and mirror settings are addressed by
 * PgmPortIndex, while the inherited SFP status and diagnostic pages are read by front-panel
 * PortIndex. A mirror page is created, and so bound, only when EnabledMirror is set.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// This class has the same Uni register bindings as the v064 Uni creator but builds on v071, so
    /// it also inherits the SFP status and diagnostic pages; keep the two copies in step.
    /// </summary>
    public class CfgCreatorPortSFP6165v071_UNI : CfgCreatorPortSFP6165v071
    {
        /// <summary>
        /// Both arguments go straight to the parent unchanged; this class keeps no state of its
        /// own.
        /// </summary>
        public CfgCreatorPortSFP6165v071_UNI(int idx, int[] remap):
            base(idx, remap)
        {
        }

        /// <summary>
        /// Each factory here must return exactly a type named in the SetConfigRW guard, or its page
        /// would be passed to the parent's bindings instead of the Uni ones.
        /// </summary>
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
            // When EnabledMirror is false there is no mirror page.
            if (this.EnabledMirror) return new PortMirrorV01Config();

            return null;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Exact type matches only; any other type, such as the inherited SFP status, goes to
            // the v071 parent.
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
                // Both ingress and egress use selector 0 for RateLimit and selector 1 for Limit,
                // each through its own Uni accessor.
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
                // Membership is the only binding that takes PgmPortCount as well as the port
                // index.
                SetCfgRW.Invoke(() => cc.Membership, new IXNEREN.Simuland4.Devices.PgmPortVlanUni(PgmPortIndex, PgmPortCount));
                // Register 7 holds Priority (15..13), ForceVid (12) and DefaultVid (11..0), so
                // these bit ranges must stay disjoint.
                SetCfgRW.Invoke(() => cc.Priority, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 7, 15, 13));
                // InitialPriority lives in register 4, not register 7, and shares that register
                // with EgressMode, which is bound in the address-learning branch.
                SetCfgRW.Invoke(() => cc.InitialPriority, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 4, 6, 4, new IXNEREN.Simuland4.Devices.PgmRegUniConverter_PortInitialPriority()));
                SetCfgRW.Invoke(() => cc.ForceVid, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 7, 12));
                SetCfgRW.Invoke(() => cc.DefaultVid, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 7, 11, 0));
                // Register 8 bit use: Mode 11..10, DiscardTag 9, DiscardUnTag 8, MapUsingDa 7,
                // mirror sources 5 and 4.
                SetCfgRW.Invoke(() => cc.Mode, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 8, 11, 10, new IXNEREN.Simuland4.Devices.PgmRegUniConverter_PortVlan6097Mode()));
                SetCfgRW.Invoke(() => cc.DiscardTag, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 8, 9));
                SetCfgRW.Invoke(() => cc.DiscardUnTag, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 8, 8));
            }
            else if (c.GetType().Equals(typeof(PortAtu6097ConfigV065)))
            {
                PortAtu6097ConfigV065 cc = (PortAtu6097ConfigV065)c;
                // LearnDisable is bit 11 of register 6, the only register-6 field here, while
                // MapUsingDa is bit 7 of register 8, sitting between the VLAN discard bits and the
                // mirror bits.
                SetCfgRW.Invoke(() => cc.LearnDisable, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 6, 11));
                SetCfgRW.Invoke(() => cc.MapUsingDa, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 8, 7));
                // Register 4 holds InitialPriority (6..4) and EgressMode (3..2), each passed
                // through its converter.
                SetCfgRW.Invoke(() => cc.EgressMode, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 4, 3, 2, new IXNEREN.Simuland4.Devices.PgmRegUniConverter_PortAtu6097EgressMode()));
            }
            else if (c.GetType().Equals(typeof(PortMirrorV01Config)))
            {
                // This branch runs only when NewMirror created the page, which requires
                // EnabledMirror.
                PortMirrorV01Config cc = (PortMirrorV01Config)c;
                // IngressSrc is bit 4 and EgressSrc is bit 5 of register 8.
                SetCfgRW.Invoke(() => cc.IngressSrc, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 8, 4));
                SetCfgRW.Invoke(() => cc.EgressSrc, new IXNEREN.Simuland4.Devices.PgmRegUniSwitchPort(PgmPortIndex, 8, 5));
            }
        }
    }
}
