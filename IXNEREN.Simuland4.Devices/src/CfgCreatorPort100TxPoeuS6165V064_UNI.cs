/*
 * Extends the uS 100Tx PoE creator so that rate, VLAN, ATU and mirror settings use the config
 * types built by these New* overrides rather than the base versions. SetConfigRW checks the
 * object's exact type against each of those in turn, binds its properties to accessors built from
 * PgmPortIndex, and returns straight away. The control object, and any unlisted type, goes to
 * CfgCreatorPort100TxPoeuS6165V064 and on up its chain.
 */
using System;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>CfgCreatorPort100TxPoeuS6165V064_UNI </summary>
    ///
    /// <remarks>2023/12/02 </remarks>
    internal class CfgCreatorPort100TxPoeuS6165V064_UNI : CfgCreatorPort100TxPoeuS6165V064
    {
        public CfgCreatorPort100TxPoeuS6165V064_UNI(int idx, int[] remap, PortPoeMType poeType = PortPoeMType.HiPoE_PlusPlus) : base(idx, remap, poeType) { }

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
            // The mirror object is built only when EnabledMirror is true; otherwise null is
            // returned. When it is built, the PortMirrorV01Config branch of SetConfigRW binds it.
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

                // Both rate directions bind RateLimit and Limit through one accessor class each,
                // separated only by the second argument, 0 or 1.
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

                // Membership is the only VLAN field that uses PgmPortCount. The remaining fields
                // use PgmRegUniSwitchPort: ForceVid, DiscardTag and DiscardUnTag with two numbers,
                // and the other four with three.
                SetCfgRW(() => cc.Membership, new PgmPortVlanUni(PgmPortIndex, PgmPortCount));
                SetCfgRW(() => cc.Priority, new PgmRegUniSwitchPort(PgmPortIndex, 7, 15, 13));
                // InitialPriority, Mode and the ATU EgressMode are the only fields that also pass
                // a converter object, each of a different type, to the accessor.
                SetCfgRW(() => cc.InitialPriority, new PgmRegUniSwitchPort(PgmPortIndex, 4, 6, 4, new PgmRegUniConverter_PortInitialPriority()));
                SetCfgRW(() => cc.ForceVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 12));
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

                // The two mirror sources share the first number, 8, and differ only in the second,
                // 4 or 5.
                SetCfgRW(() => cc.IngressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 4));
                SetCfgRW(() => cc.EgressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 5));
                return;
            }

            // Reached by the control object and by any other type. Subclasses of the types above
            // also arrive here, since each test compares exact types.
            base.SetConfigRW(c);
        }
    }
}
