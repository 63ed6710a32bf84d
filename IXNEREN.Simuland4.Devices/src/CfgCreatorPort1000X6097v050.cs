/*
 * Keeps the PortStatus1000X class but binds Link to the per-port SNMP control accessor instead of
 * the switch register.
 */
using System;
using IXNEREN.Simuland4.Devices;
namespace IXNEREN.Simuland4.Devices
{
    using MyDevice = CfgCreatorPort1000X6097v050;
    public class CfgCreatorPort1000X6097v050 : CfgCreatorPort1000X6097
    {
        public CfgCreatorPort1000X6097v050(int idx, int[] remap) : base(idx, remap)
        {
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortStatus1000X))){
                PortStatus1000X cc = (PortStatus1000X)c;
                cc.SetReadCache(false);
                // Returning before base.SetConfigRW means the parent's PgmRegSwitch binding is not
                // set on this object.
                this.SetCfgRW(() => cc.Link, new PgmPortControlSNMP(this.PortIndex, 12));
                return;
            }
            base.SetConfigRW(c);
        }
    }
}
