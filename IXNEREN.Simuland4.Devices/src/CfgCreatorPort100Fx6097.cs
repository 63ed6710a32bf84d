/*
 * Creates a port's status object and binds its Link field to a switch register accessor; all other
 * objects go to CfgCreatorPort6097.
 */
using System;
using IXNEREN.Simuland4.Devices;
namespace IXNEREN.Simuland4.Devices
{
    using MyDevice = CfgCreatorPort100Fx6097;
    public class CfgCreatorPort100Fx6097 : CfgCreatorPort6097
    {
        public CfgCreatorPort100Fx6097(int idx, int[] remap) : base(idx, remap)
        {
        }
        protected override PortBaseStatus NewStatus()
        {
            return new PortStatus100Fx();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortStatus100Fx))){
                PortStatus100Fx cc = (PortStatus100Fx)c;
                cc.SetReadCache(false);
                // With a port offset of 1, the first argument is 17.
                this.SetCfgRW(() => cc.Link, new PgmRegSwitch(16 + this.GetPortOffset(this.PortIndex), 0, 11));
                return;
            }
            base.SetConfigRW(c);
        }
    }
}
