/*
 * Adapts the V064 combo port creator to a UNI interface. Here rate, VLAN, ATU and mirror settings
 * go through per-port UNI accessors addressed by PgmPortIndex, instead of a register address built
 * from GetPortOffset. The factory overrides swap in UNI-specific config classes, and SetConfigRW
 * binds them. SFP status and any other unmatched object fall through to the V064 creator and its
 * bases. Fields whose values pass through a converter give that converter object as the last
 * accessor argument.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPortCombo6097V064_UNI : CfgCreatorPortCombo6097V064
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CfgCreatorPortCombo6097V064_UNI"/> class for combo ports with UNI interface where direct register access is used.
        /// </summary>
        /// <param name="idx">The port index.</param>
        /// <param name="remap">The port remap array.</param>
        public CfgCreatorPortCombo6097V064_UNI( int idx , int[] remap ) : base( idx , remap ) { }

        protected override PortRateInBaseConfig NewRateIn() { return new PortRateIn6097100TxConfig(); }

        protected override PortRateOutBaseConfig NewRateOut() { return new PortRateOut6097100TxConfigV01(); }

        /// <summary>
        /// Unlike the general 6097 port creator, this one picks the VLAN class unconditionally, and
        /// that class already carries InitialPriority. Mirror creation still depends on
        /// EnabledMirror.
        /// </summary>
        protected override PortVlanBaseConfig NewVlan() { return new PortVlan6097V03Config(); }
        protected override PortAtuBaseConfig NewAtu() { return new PortAtu6097ConfigV065(); }
        protected override PortMirrorBaseConfig NewMirror() { return EnabledMirror ? (PortMirrorBaseConfig)new PortMirrorV01Config() : null; }

        // Delegating Read/Write Methods
        protected override void SetConfigRW(BaseConfig c)
        {
            // rate in : 6097 100 Tx
            if (c.GetType().Equals(typeof(PortRateIn6097100TxConfig)))
            {
                PortRateIn6097100TxConfig cc = (PortRateIn6097100TxConfig)c;

                // Both UNI rate directions use selector 0 for RateLimit and selector 1 for Limit.
                SetCfgRW(() => cc.RateLimit, new PgmRateUniIngress(PgmPortIndex, 0));
                SetCfgRW(() => cc.Limit, new PgmRateUniIngress(PgmPortIndex, 1));
                return;
            }
            // rate out : 6097 100 Tx
            if (c.GetType().Equals(typeof(PortRateOut6097100TxConfigV01)))
            {
                PortRateOut6097100TxConfigV01 cc = (PortRateOut6097100TxConfigV01)c;

                SetCfgRW(() => cc.RateLimit, new PgmRateUniEgress(PgmPortIndex, 0));
                SetCfgRW(() => cc.Limit, new PgmRateUniEgress(PgmPortIndex, 1));
                return;
            }

            // vlan : 6097 UNI
            if (c.GetType().Equals(typeof(PortVlan6097V03Config)))
            {
                PortVlan6097V03Config cc = (PortVlan6097V03Config)c;

                // Membership is built from PgmPortIndex and PgmPortCount rather than from the
                // PortRemap array used by the register-based creator.
                SetCfgRW(() => cc.Membership, new PgmPortVlanUni(PgmPortIndex, PgmPortCount));
                SetCfgRW(() => cc.Priority, new PgmRegUniSwitchPort(PgmPortIndex, 7, 15, 13));
                // InitialPriority, Mode and, in the ATU branch, EgressMode each pass a converter,
                // so their values go through it on the way to and from the port accessor.
                SetCfgRW(() => cc.InitialPriority, new PgmRegUniSwitchPort(PgmPortIndex, 4, 6, 4, new PgmRegUniConverter_PortInitialPriority()));
                SetCfgRW(() => cc.ForceVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 12));
                SetCfgRW(() => cc.DefaultVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 11, 0));
                SetCfgRW(() => cc.Mode, new PgmRegUniSwitchPort(PgmPortIndex, 8, 11, 10, new PgmRegUniConverter_PortVlan6097Mode()));
                SetCfgRW(() => cc.DiscardTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 9));
                SetCfgRW(() => cc.DiscardUnTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 8));
                return;
            }

            // atu : 6097  UNI
            if (c.GetType().Equals(typeof(PortAtu6097ConfigV065)))
            {
                PortAtu6097ConfigV065 cc = (PortAtu6097ConfigV065)c;
                // The UNI ATU branch binds no PortAssociation; only learning, DA mapping and
                // egress mode are bound.
                SetCfgRW(() => cc.LearnDisable, new PgmRegUniSwitchPort(PgmPortIndex, 6, 11));
                SetCfgRW(() => cc.MapUsingDa, new PgmRegUniSwitchPort(PgmPortIndex, 8, 7));
                SetCfgRW(() => cc.EgressMode, new PgmRegUniSwitchPort(PgmPortIndex, 4, 3, 2, new PgmRegUniConverter_PortAtu6097EgressMode()));

                return;
            }
            // mirror : 6097  UNI
            if (c.GetType().Equals(typeof(PortMirrorV01Config)))
            {
                // This branch matches mirror objects before any base class sees them, so the UNI
                // accessor is the one bound for this type.
                PortMirrorV01Config cc = (PortMirrorV01Config)c;
                SetCfgRW(() => cc.IngressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 4));
                SetCfgRW(() => cc.EgressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 5));
                return;
            }
            // bypass
            base.SetConfigRW(c);
        }

    }
}
