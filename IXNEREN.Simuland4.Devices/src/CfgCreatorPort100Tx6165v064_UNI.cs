namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort100Tx6165v064_UNI : CfgCreatorPort100Tx6165v064
    {
        public CfgCreatorPort100Tx6165v064_UNI(int idx, int[] remap)
            : base(idx, remap)
        { }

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
            // With EnabledMirror false, this factory creates no mirror object, so nothing reaches
            // the PortMirrorV01Config branch below from here.
            if (EnabledMirror)
                return new PortMirrorV01Config();
            return null;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortRateIn6097100TxConfig)))
            {
                var cc = (PortRateIn6097100TxConfig)c;
                // Enable and value use the same ingress accessor type and are told apart by the
                // second argument: 0 for RateLimit, 1 for Limit.
                SetCfgRW(() => cc.RateLimit, new PgmRateUniIngress(PgmPortIndex, 0));
                SetCfgRW(() => cc.Limit, new PgmRateUniIngress(PgmPortIndex, 1));
            }
            else if (c.GetType().Equals(typeof(PortRateOut6097100TxConfigV01)))
            {
                var cc = (PortRateOut6097100TxConfigV01)c;
                SetCfgRW(() => cc.RateLimit, new PgmRateUniEgress(PgmPortIndex, 0));
                SetCfgRW(() => cc.Limit, new PgmRateUniEgress(PgmPortIndex, 1));
            }
            else if (c.GetType().Equals(typeof(PortVlan6097V03Config)))
            {
                var cc = (PortVlan6097V03Config)c;
                // Membership is the only VLAN field whose accessor also takes PgmPortCount
                // alongside this port's index.
                SetCfgRW(() => cc.Membership, new PgmPortVlanUni(PgmPortIndex, PgmPortCount));
                SetCfgRW(() => cc.Priority, new PgmRegUniSwitchPort(PgmPortIndex, 7, 15, 13));
                // InitialPriority and Mode pass a converter object after their numbers, for their
                // enum values; the other fields bind with numbers only.
                SetCfgRW(() => cc.InitialPriority, new PgmRegUniSwitchPort(PgmPortIndex, 4, 6, 4, new PgmRegUniConverter_PortInitialPriority()));
                SetCfgRW(() => cc.ForceVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 12));
                SetCfgRW(() => cc.DefaultVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 11, 0));
                SetCfgRW(() => cc.Mode, new PgmRegUniSwitchPort(PgmPortIndex, 8, 11, 10, new PgmRegUniConverter_PortVlan6097Mode()));
                SetCfgRW(() => cc.DiscardTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 9));
                SetCfgRW(() => cc.DiscardUnTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 8));
            }
            else if (c.GetType().Equals(typeof(PortAtu6097ConfigV065)))
            {
                // Unlike the 1000T UNI creator, no PortAssociation binding is added to the ATU
                // object here.
                var cc = (PortAtu6097ConfigV065)c;
                SetCfgRW(() => cc.LearnDisable, new PgmRegUniSwitchPort(PgmPortIndex, 6, 11));
                SetCfgRW(() => cc.MapUsingDa, new PgmRegUniSwitchPort(PgmPortIndex, 8, 7));
                SetCfgRW(() => cc.EgressMode, new PgmRegUniSwitchPort(PgmPortIndex, 4, 3, 2, new PgmRegUniConverter_PortAtu6097EgressMode()));
            }
            else if (c.GetType().Equals(typeof(PortMirrorV01Config)))
            {
                var cc = (PortMirrorV01Config)c;
                SetCfgRW(() => cc.IngressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 4));
                SetCfgRW(() => cc.EgressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 5));
            }
            else
                base.SetConfigRW(c);
        }

    }
}
