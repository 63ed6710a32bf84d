namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort1000X6165v050 : CfgCreatorPort1000X6165
    {
        public CfgCreatorPort1000X6165v050(int idx, int[] remap) : base(idx, remap) { }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortStatus1000X)))
            {
                var cc = (PortStatus1000X)c;
                cc.SetReadCache(false);
                SetCfgRW(() => cc.Link, new PgmPortControlSNMP(PortIndex, 12));
                // Returning here stops base.SetConfigRW from binding Link a second time with its
                // PgmRegSwitch accessor.
                return;
            }
            base.SetConfigRW(c);
        }
    }
}
