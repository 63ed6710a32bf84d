namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Port creator for the 100Fx port type on the evaluation board.
    /// </summary>
    public class CfgCreatorPort100Fx6165Eva : CfgCreatorPort6097
    {
        public CfgCreatorPort100Fx6165Eva(int idx, int[] remap)
            : base(idx, remap)
        { }

        protected override PortBaseStatus NewStatus()
        {
            return new PortStatus100Fx();
        }

        protected override PortAtuBaseConfig NewAtu()
        {
            // Returning null leaves this port without address learning, VLAN and statistics
            // settings.
            return null;
        }

        protected override PortVlanBaseConfig NewVlan()
        {
            return null;
        }

        protected override PortStatsBaseStatus NewStats()
        {
            return null;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortStatus100Fx)))
            {
                var cc = (PortStatus100Fx)c;
                cc.SetReadCache(false);
                // Same address scheme as the 1000X link status, with register 0x10 plus the port
                // offset, but read through the evaluation-board register access.
                SetCfgRW(() => cc.Link, new PgmRegSwitchEva(0x10 + GetPortOffset(PortIndex), 0, 11));
            }
            else
                base.SetConfigRW(c);
        }

    }
}
