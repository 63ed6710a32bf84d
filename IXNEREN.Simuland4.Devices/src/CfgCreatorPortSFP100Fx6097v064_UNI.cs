using IXNEREN.Simuland4.Devices;
using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Class for customization of Port Configuration Options in 6097v064
    /// </summary>
    public class CfgCreatorPortSFP100Fx6097v064_UNI : CfgCreatorPortSFP100Fx6097v064
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="idx">Current FE or GE port index value</param>
        /// <param name="remap">Array to remap mib port index --> port index table</param>
        public CfgCreatorPortSFP100Fx6097v064_UNI(int idx, int[] remap)
            : base(idx, remap)
        {
        }

        /// <summary>
        /// Creating Port RateIn Config for 6097 Port
        /// </summary>
        /// <returns>Inherited Class of Port RATE_IN Base Config suitable for 6097 Port</returns>
        protected override PortRateInBaseConfig NewRateIn()
        {
            // The rate, VLAN, ATU and mirror modules here are the same set the gigabit UNI creator
            // builds, so both port kinds share one register layout.
            return new PortRateIn6097100TxConfig();
        }

        /// <summary>
        /// Creating Port RateOut Config for 6097v071 Port
        /// </summary>
        /// <returns>Inherited Class of Port RATE_OUT Base Config suitable for 6097v071 Port</returns>
        protected override PortRateOutBaseConfig NewRateOut()
        {
            return new PortRateOut6097100TxConfigV01();
        }

        /// <summary>
        /// Creating Port Vlan Config for 6097v071 Port
        /// </summary>
        /// <returns>Inherited Class of Port VLAN Base Config suitable for 6097v071 Port</returns>
        protected override PortVlanBaseConfig NewVlan()
        {
            return new PortVlan6097V03Config();
        }

        /// <summary>
        /// Creating Port ATU Config for 6097v071 Port
        /// </summary>
        /// <returns>Inherited Class of Port ATU Base Config suitable for 6097v071 Port</returns>
        protected override PortAtuBaseConfig NewAtu()
        {
            return new PortAtu6097ConfigV065();
        }

        /// <summary>
        /// Creating Port Mirror Config for 6097v071 Port
        /// </summary>
        /// <returns>Inherited Class of Port MIRROR Base Config suitable for 6097v071 Port</returns>
        protected override PortMirrorBaseConfig NewMirror()
        {
            // When mirroring is off no mirror module is created, so the PortMirrorV01Config branch
            // in SetConfigRW is never reached for this port.
            if (EnabledMirror)
                return new PortMirrorV01Config();

            return null;
        }

        /// <summary>
        /// Creating Module for Configure 6097 Port (using SNMP and Switch UNI I/F)
        /// </summary>
        /// <param name="c">Configuration Module for Configure with Configured Parameters</param>
        protected override void SetConfigRW(BaseConfig c)
        {
            // These branches use PgmPortIndex, not PortIndex, because they go through the switch
            // UNI interface rather than SNMP; the two indexes need not agree.
            if (c.GetType().Equals(typeof(PortRateIn6097100TxConfig)))
            {
                PortRateIn6097100TxConfig cc = (PortRateIn6097100TxConfig)c;
                // Index 0 is the on/off flag and index 1 the limit value of the same ingress rate
                // entry.
                SetCfgRW(() => cc.RateLimit, new PgmRateUniIngress(PgmPortIndex, 0));
                SetCfgRW(() => cc.Limit, new PgmRateUniIngress(PgmPortIndex, 1));
                return;
            }
            if (c.GetType().Equals(typeof(PortRateOut6097100TxConfigV01)))
            {
                PortRateOut6097100TxConfigV01 cc = (PortRateOut6097100TxConfigV01)c;
                // Egress uses the same 0/1 layout as ingress, on the egress rate entry.
                SetCfgRW(() => cc.RateLimit, new PgmRateUniEgress(PgmPortIndex, 0));
                SetCfgRW(() => cc.Limit, new PgmRateUniEgress(PgmPortIndex, 1));
                return;
            }
            if (c.GetType().Equals(typeof(PortVlan6097V03Config)))
            {
                PortVlan6097V03Config cc = (PortVlan6097V03Config)c;
                // Membership needs PgmPortCount because it spans every port on the switch, not
                // just this one.
                SetCfgRW(() => cc.Membership, new PgmPortVlanUni(PgmPortIndex, PgmPortCount));
                // Arguments read as register, high bit, low bit: here bits 15..13 of register 7, a
                // 3-bit field.
                SetCfgRW(() => cc.Priority, new PgmRegUniSwitchPort(PgmPortIndex, 7, 15, 13));
                SetCfgRW(() => cc.InitialPriority, new PgmRegUniSwitchPort(PgmPortIndex, 4, 6, 4, new PgmRegUniConverter_PortInitialPriority()));
                // With only a register and one bit, the field is a single flag bit, bit 12 of
                // register 7.
                SetCfgRW(() => cc.ForceVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 12));
                // DefaultVid takes bits 11..0 of register 7, 12 bits, so values run 0 to 4095.
                SetCfgRW(() => cc.DefaultVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 11, 0));
                // The converter maps between the 2-bit field in bits 11..10 of register 8 and the
                // Mode value.
                SetCfgRW(() => cc.Mode, new PgmRegUniSwitchPort(PgmPortIndex, 8, 11, 10, new PgmRegUniConverter_PortVlan6097Mode()));
                SetCfgRW(() => cc.DiscardTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 9));
                SetCfgRW(() => cc.DiscardUnTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 8));
                return;
            }
            if (c.GetType().Equals(typeof(PortAtu6097ConfigV065)))
            {
                PortAtu6097ConfigV065 cc = (PortAtu6097ConfigV065)c;
                // Learning disable sits in register 6, apart from the register 8 bits used by VLAN
                // and mirroring.
                SetCfgRW(() => cc.LearnDisable, new PgmRegUniSwitchPort(PgmPortIndex, 6, 11));
                SetCfgRW(() => cc.MapUsingDa, new PgmRegUniSwitchPort(PgmPortIndex, 8, 7));
                // Bits 3..2 of register 4, the same register as InitialPriority bits 6..4, so the
                // two fields must not overlap.
                SetCfgRW(() => cc.EgressMode, new PgmRegUniSwitchPort(PgmPortIndex, 4, 3, 2, new PgmRegUniConverter_PortAtu6097EgressMode()));
                return;
            }
            if (c.GetType().Equals(typeof(PortMirrorV01Config)))
            {
                PortMirrorV01Config cc = (PortMirrorV01Config)c;
                // Ingress and egress mirror sources are neighbouring bits 4 and 5 of register 8.
                SetCfgRW(() => cc.IngressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 4));
                SetCfgRW(() => cc.EgressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 5));
                return;
            }

            // Other config types fall back to the SNMP mappings of the 100Fx base.
            base.SetConfigRW(c);
        }
    }
}
