namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort1000X6165v055 : CfgCreatorPort1000X6097v054
    {
        public CfgCreatorPort1000X6165v055(int idx, int[] remap) : base(idx, remap) { }

        protected override PortControlBaseConfig NewControl()
        {
            return new PortControl1000TConfigV2();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortControl1000TConfigV2)))
            {
                var cc = (PortControl1000TConfigV2)c;
                SetCfgRW(() => cc.Mdi, new PgmPortControlSNMP(PortIndex, 11));
                SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(PortIndex, 2));
                SetCfgRW(() => cc.AutoNeg, new PgmPortControlSNMP(PortIndex, 9));
                // ForcedSpeed is the only field here given a value type, PortSpeed1000T, for its
                // accessor.
                SetCfgRW(() => cc.ForcedSpeed, new PgmPortControlSNMP(PortIndex, 10, typeof(PortSpeed1000T)));
                SetCfgRW(() => cc.Advertise1000Fdx, new PgmPortControlSNMP(PortIndex, 3));
                SetCfgRW(() => cc.Advertise1000Hdx, new PgmPortControlSNMP(PortIndex, 4));
                SetCfgRW(() => cc.Advertise100Fdx, new PgmPortControlSNMP(PortIndex, 5));
                SetCfgRW(() => cc.Advertise100Hdx, new PgmPortControlSNMP(PortIndex, 6));
                SetCfgRW(() => cc.Advertise10Fdx, new PgmPortControlSNMP(PortIndex, 7));
                SetCfgRW(() => cc.Advertise10Hdx, new PgmPortControlSNMP(PortIndex, 8));
                // The return keeps the base from handling the control object after it has been
                // bound here.
                return;
            }
            base.SetConfigRW(c);
        }
    }

}
