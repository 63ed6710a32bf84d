namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort1000X6165 : CfgCreatorPort6097
    {
        public CfgCreatorPort1000X6165(int idx, int[] remap)
            : base(idx, remap)
        { }

        protected override PortBaseStatus NewStatus()
        {
            return new PortStatus1000X();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortStatus1000X)))
            {
                var cc = (PortStatus1000X)c;
                cc.SetReadCache(false);
                // The address is 0x10 plus GetPortOffset(PortIndex), so each port reads its own
                // location.
                SetCfgRW(() => cc.Link, new PgmRegSwitch(0x10 + GetPortOffset(PortIndex), 0, 11));
            }
            else
                base.SetConfigRW(c);
        }

    }
}
