namespace IXNEREN.Simuland4.Devices
{
    class CfgCreatorPort100TxPoe6165v064_UNI : CfgCreatorPort100TxPoe6165v064
    {
        public CfgCreatorPort100TxPoe6165v064_UNI(int idx, int[] remap, bool extensionStatistics = true)
            : base(idx, remap, extensionStatistics)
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
            // Returning null when EnabledMirror is false means this factory feeds nothing to the
            // PortMirrorV01Config branch below.
            if (EnabledMirror)
                return new PortMirrorV01Config();
            return null;
        }

        protected override PortPoeBaseStatus NewPoeStatus()
        {
            return new PortPoe2384Status();
        }

        protected override PortPoeBaseConfig NewPoeControl()
        {
            return new PortPoe2384V20Config();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortRateIn6097100TxConfig)))
            {
                var cc = (PortRateIn6097100TxConfig)c;
                // Same ingress and egress rate bindings as the non-PoE 100Tx UNI creator: argument
                // 0 binds RateLimit, 1 binds Limit.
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
                // The VLAN and ATU bindings repeat the 100Tx UNI creator field for field, so keep
                // the two in step when either changes.
                SetCfgRW(() => cc.Membership, new PgmPortVlanUni(PgmPortIndex, PgmPortCount));
                SetCfgRW(() => cc.Priority, new PgmRegUniSwitchPort(PgmPortIndex, 7, 15, 13));
                SetCfgRW(() => cc.InitialPriority, new PgmRegUniSwitchPort(PgmPortIndex, 4, 6, 4, new PgmRegUniConverter_PortInitialPriority()));
                SetCfgRW(() => cc.ForceVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 12));
                SetCfgRW(() => cc.DefaultVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 11, 0));
                SetCfgRW(() => cc.Mode, new PgmRegUniSwitchPort(PgmPortIndex, 8, 11, 10, new PgmRegUniConverter_PortVlan6097Mode()));
                SetCfgRW(() => cc.DiscardTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 9));
                SetCfgRW(() => cc.DiscardUnTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 8));
            }
            else if (c.GetType().Equals(typeof(PortAtu6097ConfigV065)))
            {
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
            else if (c.GetType().Equals(typeof(PortPoe2384V20Config)))
            {
                var cc = (PortPoe2384V20Config)c;
                // Read caching is turned off on both PoE objects before binding, as it is on the
                // status objects in the other creators.
                cc.SetReadCache(false);
                // PgmPortPoeSNMP is named with its full IXNEREN.Devices.Devices namespace. Each
                // field pairs its own number with PortIndex, not PgmPortIndex.
                SetCfgRW(() => cc.IgnoreDiscovery, new IXNEREN.Devices.Devices.PgmPortPoeSNMP(PortIndex, 3));
                SetCfgRW(() => cc.Enabled, new IXNEREN.Devices.Devices.PgmPortPoeSNMP(PortIndex, 2));
                // DoRestart is bound to a PgmPortPoeMRestart accessor that takes only the port
                // index, with no field number.
                SetCfgRW(() => cc.DoRestart, new PgmPortPoeMRestart(PortIndex));
            }
            else if (c.GetType().Equals(typeof(PortPoe2384Status)))
            {
                var cc = (PortPoe2384Status)c;
                cc.SetReadCache(false);
                // Active, Voltage, Current and Temperature each read from their own PgmPortPoeSNMP
                // number on this port.
                SetCfgRW(() => cc.Active, new IXNEREN.Devices.Devices.PgmPortPoeSNMP(PortIndex, 4));
                SetCfgRW(() => cc.Voltage, new IXNEREN.Devices.Devices.PgmPortPoeSNMP(PortIndex, 6));
                SetCfgRW(() => cc.Current, new IXNEREN.Devices.Devices.PgmPortPoeSNMP(PortIndex, 7));
                SetCfgRW(() => cc.Temperature, new IXNEREN.Devices.Devices.PgmPortPoeSNMP(PortIndex, 5));
            }
            else
                base.SetConfigRW(c);
        }
    }
}
