using IXNEREN.Simuland4.Devices;
using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Class for customization of Port Configuration Options in 6097v064
    /// Entity: Port at any index with type 1000X (Fiber Port)
    /// </summary>
    public class CfgCreatorPortSFP6097v064_UNI : CfgCreatorPortSFP6097v064
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="idx">Current FE or GE port index value</param>
        /// <param name="remap">Array to remap mib port index --> port index table</param>
        public CfgCreatorPortSFP6097v064_UNI(int idx, int[] remap)
            : base(idx, remap)
        {
        }

        /// <summary>
        /// Creating Port RateIn Config for 6097 Port
        /// </summary>
        /// <returns>Inherited Class of Port RATE_IN Base Config suitable for 6097 Port</returns>
        protected override PortRateInBaseConfig NewRateIn()
        {
            // The UNI variant moves rate, VLAN, ATU and mirror settings from SNMP to switch
            // register access.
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
            // With mirroring off no mirror module is built, so its SetConfigRW branch is never
            // used.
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
            // These mappings use PgmPortIndex, the UNI port index, which need not equal the SNMP
            // PortIndex.
            if (c.GetType().Equals(typeof(PortRateIn6097100TxConfig)))
            {
                PortRateIn6097100TxConfig cc = (PortRateIn6097100TxConfig)c;
                // Index 0 is the rate limit flag, index 1 the limit value.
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
                // Membership takes the full port count because it covers every port on the switch.
                SetCfgRW(() => cc.Membership, new PgmPortVlanUni(PgmPortIndex, PgmPortCount));
                // Arguments are register, high bit, low bit: priority uses bits 15..13 of register
                // 7.
                SetCfgRW(() => cc.Priority, new PgmRegUniSwitchPort(PgmPortIndex, 7, 15, 13));
                SetCfgRW(() => cc.InitialPriority, new PgmRegUniSwitchPort(PgmPortIndex, 4, 6, 4, new PgmRegUniConverter_PortInitialPriority()));
                SetCfgRW(() => cc.ForceVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 12));
                // DefaultVid uses bits 11..0 of register 7, so 0 to 4095; ForceVid is bit 12 next
                // to it.
                SetCfgRW(() => cc.DefaultVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 11, 0));
                // The converter maps the 2-bit field in bits 11..10 of register 8 to the Mode
                // value.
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
                // EgressMode uses bits 3..2 of register 4, next to InitialPriority in bits 6..4.
                SetCfgRW(() => cc.EgressMode, new PgmRegUniSwitchPort(PgmPortIndex, 4, 3, 2, new PgmRegUniConverter_PortAtu6097EgressMode()));
                return;
            }
            if (c.GetType().Equals(typeof(PortMirrorV01Config)))
            {
                PortMirrorV01Config cc = (PortMirrorV01Config)c;
                // Mirror sources are bits 4 and 5 of register 8, which also holds VLAN and ATU
                // bits.
                SetCfgRW(() => cc.IngressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 4));
                SetCfgRW(() => cc.EgressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 5));
                return;
            }

            // Control, status, statistics and SFP details keep the SNMP mappings of the v064 base.
            base.SetConfigRW(c);
        }
    }
}
