/*
 * Creates a port's status object and binds its Link field to a switch register accessor, leaving
 * every other object to CfgCreatorPort6097.
 */
using System;
using IXNEREN.Simuland4.Devices;
namespace IXNEREN.Simuland4.Devices
{
    using MyDevice = CfgCreatorPort1000X6097;
    public class CfgCreatorPort1000X6097 : CfgCreatorPort6097
    {
        public CfgCreatorPort1000X6097(int idx, int[] remap) : base(idx, remap)
        {
        }
        protected override PortBaseStatus NewStatus()
        {
            return new PortStatus1000X();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortStatus1000X))){
                PortStatus1000X cc = (PortStatus1000X)c;
                cc.SetReadCache(false);
                // The first argument is 16 plus the offset GetPortOffset returns for PortIndex; an
                // offset of 2 gives 18.
                this.SetCfgRW(() => cc.Link, new PgmRegSwitch(16 + this.GetPortOffset(this.PortIndex), 0, 11));
                return;
            }
            base.SetConfigRW(c);
        }
    }
}
