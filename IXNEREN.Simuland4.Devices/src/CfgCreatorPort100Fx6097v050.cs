/*
 * Keeps the PortStatus100Fx class but binds Link to the per-port SNMP control accessor instead of
 * the switch register.
 */
using System;
using IXNEREN.Simuland4.Devices;
namespace IXNEREN.Simuland4.Devices
{
    using MyDevice = CfgCreatorPort100Fx6097v050;
    public class CfgCreatorPort100Fx6097v050 : CfgCreatorPort100Fx6097
    {
        public CfgCreatorPort100Fx6097v050(int idx, int[] remap) : base(idx, remap)
        {
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortStatus100Fx))){
                PortStatus100Fx cc = (PortStatus100Fx)c;
                cc.SetReadCache(false);
                // Returning before base.SetConfigRW keeps the parent's PgmRegSwitch binding off
                // this object.
                this.SetCfgRW(() => cc.Link, new PgmPortControlSNMP(this.PortIndex, 12));
                return;
            }
            base.SetConfigRW(c);
        }
    }
}
