/*
 * 100Fx variant of the Bb port hierarchy. The status type becomes PortStatus100FxBb, with Link at
 * status number 1, and all other configs come from the 1000X parent.
 */
using System;
using IXNEREN.Share;
using Serilog;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort100FxBb : CfgCreatorPort1000XBb
    {
        public CfgCreatorPort100FxBb(int s, int idx) : base(s, idx) { }
        public CfgCreatorPort100FxBb(int s, int idx, string[] pnames, int[] spc, int version) : base(s, idx, pnames, spc, version) { }
        protected override PortBaseStatus NewStatus()
        {
            return new PortStatus100FxBb();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // This branch is needed because the parent matches PortStatus1000XBb only by exact
            // type and would not bind this status.
            if (c.GetType().Equals(typeof(PortStatus100FxBb)))
            {
                PortStatus100FxBb cc = ((PortStatus100FxBb)c);
                SetCfgRW(() => cc.Link, new PgmPortStatusBb(Slot, Port, 1));
            }
            else base.SetConfigRW(c);
        }
    }
}
