/*
 * Builds a 100TX port in UNI mode by replacing the rate, VLAN, address-table and optional mirror
 * configuration classes. SetConfigRW binds these to UNI switch-port and UNI rate accessors
 * addressed by PgmPortIndex rather than PortIndex. Status, control and statistics objects are
 * still created and bound by the v064 and v057 parents. Any type not listed here reaches them
 * through base.SetConfigRW.
 */
using System;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    //HW_01946_03_FS109S30W // MT E 모델버전 3~x (UNI mode, x~0) require
    //SW : 00C_MT_SG5428_6097_Q3A_FINAL_v1.09.1_BOOT

    public class CfgCreatorPort100Tx6097v064_UNI : CfgCreatorPort100Tx6097v064
    {
        public CfgCreatorPort100Tx6097v064_UNI(int idx, int[] remap) : base(idx, remap)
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

        /// <summary>
        /// When EnabledMirror is false, this returns null, so callers of NewMirror receive no
        /// mirror object and must handle null. When mirroring is enabled, the PortMirrorV01Config
        /// branch below binds the object.
        /// </summary>
        protected override PortMirrorBaseConfig NewMirror()
        {
            if (EnabledMirror)
            {
                return new PortMirrorV01Config();
            }
            else
            {
                return null;
            }
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            {
                Type t = c.GetType();
                if (t.Equals(typeof(PortRateIn6097100TxConfig)))
                {
                    PortRateIn6097100TxConfig cc = (PortRateIn6097100TxConfig)c;

                    // Ingress and egress rate use the same pair of accessor slots, 0 for RateLimit
                    // and 1 for Limit. They differ only in whether PgmRateUniIngress or
                    // PgmRateUniEgress is created.
                    SetCfgRW(() => cc.RateLimit, new PgmRateUniIngress(PgmPortIndex, 0));
                    SetCfgRW(() => cc.Limit, new PgmRateUniIngress(PgmPortIndex, 1));
                }
                else if (t.Equals(typeof(PortRateOut6097100TxConfigV01)))
                {
                    PortRateOut6097100TxConfigV01 cc = (PortRateOut6097100TxConfigV01)c;

                    SetCfgRW(() => cc.RateLimit, new PgmRateUniEgress(PgmPortIndex, 0));
                    SetCfgRW(() => cc.Limit, new PgmRateUniEgress(PgmPortIndex, 1));
                }
                else if (t.Equals(typeof(PortVlan6097V03Config)))
                {
                    PortVlan6097V03Config cc = (PortVlan6097V03Config)c;

                    // Membership is the only binding that also receives the total port count,
                    // PgmPortCount. The remaining VLAN fields are UNI switch-port fields, and
                    // Priority, ForceVid and DefaultVid all share second argument 7.
                    SetCfgRW(() => cc.Membership, new PgmPortVlanUni(PgmPortIndex, PgmPortCount));
                    SetCfgRW(() => cc.Priority, new PgmRegUniSwitchPort(PgmPortIndex, 7, 15, 13));
                    // InitialPriority and Mode pass a converter object as the last argument, so
                    // the accessor receives PgmRegUniConverter_PortInitialPriority or
                    // PgmRegUniConverter_PortVlan6097Mode for their values.
                    SetCfgRW(() => cc.InitialPriority, new PgmRegUniSwitchPort(PgmPortIndex, 4, 6, 4, new PgmRegUniConverter_PortInitialPriority()));
                    SetCfgRW(() => cc.ForceVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 12));
                    SetCfgRW(() => cc.DefaultVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 11, 0));
                    SetCfgRW(() => cc.Mode, new PgmRegUniSwitchPort(PgmPortIndex, 8, 11, 10, new PgmRegUniConverter_PortVlan6097Mode()));
                    SetCfgRW(() => cc.DiscardTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 9));
                    SetCfgRW(() => cc.DiscardUnTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 8));
                }
                else if (t.Equals(typeof(PortAtu6097ConfigV065)))
                {
                    PortAtu6097ConfigV065 cc = (PortAtu6097ConfigV065)c;

                    SetCfgRW(() => cc.LearnDisable, new PgmRegUniSwitchPort(PgmPortIndex, 6, 11));
                    SetCfgRW(() => cc.MapUsingDa, new PgmRegUniSwitchPort(PgmPortIndex, 8, 7));
                    // EgressMode also takes a converter, PgmRegUniConverter_PortAtu6097EgressMode.
                    // LearnDisable and MapUsingDa use the shorter two-number form.
                    SetCfgRW(() => cc.EgressMode, new PgmRegUniSwitchPort(PgmPortIndex, 4, 3, 2, new PgmRegUniConverter_PortAtu6097EgressMode()));
                }
                else if (t.Equals(typeof(PortMirrorV01Config)))
                {
                    PortMirrorV01Config cc = (PortMirrorV01Config)c;

                    SetCfgRW(() => cc.IngressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 4));
                    SetCfgRW(() => cc.EgressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 5));
                }
                else
                {
                    base.SetConfigRW(c);
                }
            }
        }
    }
}
