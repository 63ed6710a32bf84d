namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort1000T6165v064_UNI : CfgCreatorPort1000T6165v064
    {
        public CfgCreatorPort1000T6165v064_UNI(int idx, int[] remap, bool jumboEna = true, bool extensionStatistics = true)
            : base(idx, remap, jumboEna, extensionStatistics)
        { }

        protected override PortAtuBaseConfig NewAtu()
        {
            return new PortAtu6097ConfigV065();
        }

        /// <summary>
        /// Delegates unchanged, so the PortMirrorV01Config and PortRateIn6097Config branches below
        /// only apply if the base factories return exactly those types.
        /// </summary>
        protected override PortMirrorBaseConfig NewMirror()
        {
            return base.NewMirror();
        }


        protected override PortRateInBaseConfig NewRateIn()
        {
            return base.NewRateIn();
        }

        protected override PortRateOutBaseConfig NewRateOut()
        {
            return new PortRateOut60971000TxConfigV01();
        }

        protected override PortVlanBaseConfig NewVlan()
        {
            return new PortVlan6097V03Config();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortAtu6097ConfigV065)))
            {
                var cc = (PortAtu6097ConfigV065)c;
                // Single flags pass two numbers after the port index; multi-valued fields such as
                // EgressMode pass three, plus a converter object where the value is an enum.
                SetCfgRW(() => cc.LearnDisable, new PgmRegUniSwitchPort(PgmPortIndex, 6, 11));
                SetCfgRW(() => cc.MapUsingDa, new PgmRegUniSwitchPort(PgmPortIndex, 8, 7));
                SetCfgRW(() => cc.EgressMode, new PgmRegUniSwitchPort(PgmPortIndex, 4, 3, 2, new PgmRegUniConverter_PortAtu6097EgressMode()));
                // PortAssociation has no register binding: it is backed by a PgmDummy whose
                // MockVal is a MultiBools sized PgmPortCount with every entry false.
                SetCfgRW(() => cc.PortAssociation, new PgmDummy() { MockVal = new MultiBools(PgmPortCount, false) });
            }
            else if (c.GetType().Equals(typeof(PortMirrorV01Config)))
            {
                var cc = (PortMirrorV01Config)c;
                SetCfgRW(() => cc.IngressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 4));
                SetCfgRW(() => cc.EgressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 5));
            }
            else if (c.GetType().Equals(typeof(PortRateIn6097Config)))
            {
                var cc = (PortRateIn6097Config)c;
                // Enable and value share one ingress accessor type and are told apart by the
                // second argument: 0 for RateLimit, 1 for Limit.
                SetCfgRW(() => cc.RateLimit, new PgmRateUniIngress(PgmPortIndex, 0));
                SetCfgRW(() => cc.Limit, new PgmRateUniIngress(PgmPortIndex, 1));
            }
            else if (c.GetType().Equals(typeof(PortRateOut60971000TxConfigV01)))
            {
                var cc = (PortRateOut60971000TxConfigV01)c;
                SetCfgRW(() => cc.RateLimit, new PgmRateUniEgress(PgmPortIndex, 0));
                SetCfgRW(() => cc.Limit, new PgmRateUniEgress(PgmPortIndex, 1));
            }
            else if (c.GetType().Equals(typeof(PortVlan6097V03Config)))
            {
                var cc = (PortVlan6097V03Config)c;
                // Membership is the only VLAN field whose accessor also takes PgmPortCount, since
                // its value covers every port rather than one setting of this port.
                SetCfgRW(() => cc.Membership, new PgmPortVlanUni(PgmPortIndex, PgmPortCount));
                SetCfgRW(() => cc.Priority, new PgmRegUniSwitchPort(PgmPortIndex, 7, 15, 13));
                SetCfgRW(() => cc.InitialPriority, new PgmRegUniSwitchPort(PgmPortIndex, 4, 6, 4, new PgmRegUniConverter_PortInitialPriority()));
                SetCfgRW(() => cc.ForceVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 12));
                SetCfgRW(() => cc.DefaultVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 11, 0));
                SetCfgRW(() => cc.Mode, new PgmRegUniSwitchPort(PgmPortIndex, 8, 11, 10, new PgmRegUniConverter_PortVlan6097Mode()));
                SetCfgRW(() => cc.DiscardTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 9));
                SetCfgRW(() => cc.DiscardUnTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 8));
            }
            else
                base.SetConfigRW(c);
        }
    }
}
