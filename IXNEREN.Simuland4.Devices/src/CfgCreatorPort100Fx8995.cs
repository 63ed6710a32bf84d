/*
 * 100Fx port on an 8995-family creator. Status is PortStatus100Fx with only Link bound, to a
 * PgmRegSwitch register at 0x10 plus this port's remap offset, argument 0 and argument 11.
 */
using System;
using IXNEREN.Share;
using Serilog;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort100Fx8995 : CfgCreatorPort8995
    {
        public CfgCreatorPort100Fx8995(int idx, int[] remap) : base(idx, remap) { }

        protected override PortBaseStatus NewStatus()
        {
            return new PortStatus100Fx();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortStatus100Fx)))
            {
                PortStatus100Fx cc = ((PortStatus100Fx)c);
                // Applied with false before Link is bound.
                cc.SetReadCache(false);
                // Example: remap offset 2 gives register 0x12. This needs a non-null remap that
                // covers PortIndex, or GetPortOffset throws.
                SetCfgRW(() => cc.Link, new PgmRegSwitch(0x10 + GetPortOffset(PortIndex), 0, 11));
            }
            else base.SetConfigRW(c);
        }
    }
}
