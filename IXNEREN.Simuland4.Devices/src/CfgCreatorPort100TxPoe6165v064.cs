namespace IXNEREN.Simuland4.Devices
{
    class CfgCreatorPort100TxPoe6165v064 : CfgCreatorPort100TxPoe6097v064
    {
        public CfgCreatorPort100TxPoe6165v064(int idx, int[] remap, bool extensionStatistics = true)
            : base(idx, remap, extensionStatistics)
        { }

        protected override PortControlBaseConfig NewControl()
        {
            return new PortControl100TxJumboConfigV2();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortControl100TxJumboConfigV2)))
            {
                var cc = (PortControl100TxJumboConfigV2)c;
                SetCfgRW(() => cc.Mdi, new PgmPortControlSNMP(PortIndex, 11));
                SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(PortIndex, 2));
                SetCfgRW(() => cc.AutoNeg, new PgmPortControlSNMP(PortIndex, 9));
                // The value type passed for ForcedSpeed is PortSpeed100Tx, matching the 100Tx
                // speed set rather than the 1000T one.
                SetCfgRW(() => cc.ForcedSpeed, new PgmPortControlSNMP(PortIndex, 10, typeof(PortSpeed100Tx)));
                SetCfgRW(() => cc.Advertise100Fdx, new PgmPortControlSNMP(PortIndex, 5));
                SetCfgRW(() => cc.Advertise100Hdx, new PgmPortControlSNMP(PortIndex, 6));
                SetCfgRW(() => cc.Advertise10Fdx, new PgmPortControlSNMP(PortIndex, 7));
                SetCfgRW(() => cc.Advertise10Hdx, new PgmPortControlSNMP(PortIndex, 8));
                SetCfgRW(() => cc.Jumbo, new PgmPortControlSNMP(PortIndex, 41));
                // The return keeps base.SetConfigRW from seeing the control object once it is
                // bound here.
                return;
            }
            base.SetConfigRW(c);
        }
    }
}
