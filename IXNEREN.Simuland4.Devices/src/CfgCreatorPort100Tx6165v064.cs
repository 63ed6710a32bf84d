namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort100Tx6165v064 : CfgCreatorPort100Tx6097v064
    {
        public CfgCreatorPort100Tx6165v064(int idx, int[] remap)
            : base(idx, remap)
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
                // ForcedSpeed carries the PortSpeed100Tx type, and unlike the 1000T creators no
                // 1000 Mbit advertise fields are bound.
                SetCfgRW(() => cc.ForcedSpeed, new PgmPortControlSNMP(PortIndex, 10, typeof(PortSpeed100Tx)));
                SetCfgRW(() => cc.Advertise100Fdx, new PgmPortControlSNMP(PortIndex, 5));
                SetCfgRW(() => cc.Advertise100Hdx, new PgmPortControlSNMP(PortIndex, 6));
                SetCfgRW(() => cc.Advertise10Fdx, new PgmPortControlSNMP(PortIndex, 7));
                SetCfgRW(() => cc.Advertise10Hdx, new PgmPortControlSNMP(PortIndex, 8));
                SetCfgRW(() => cc.Jumbo, new PgmPortControlSNMP(PortIndex, 41));
                // Returning stops the base from matching and rebinding the same object.
                return;
            }
            base.SetConfigRW(c);
        }

    }
}
