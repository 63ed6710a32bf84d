/*
 * Adds a port control object to the v054 creator, using the same PortControl1000TConfigV2 class as
 * the 1000T creators, and binds its fields to per-port SNMP control accessors. Statistics and Link
 * status are still bound by v054 and its parent through base.SetConfigRW.
 */
using System;
using IXNEREN.Simuland4.Devices;
namespace IXNEREN.Simuland4.Devices
{
    using MyDevice = CfgCreatorPort1000X6097v055;
    public class CfgCreatorPort1000X6097v055 : CfgCreatorPort1000X6097v054
    {
        public CfgCreatorPort1000X6097v055(int idx, int[] remap) : base(idx, remap)
        {
        }
        protected override PortControlBaseConfig NewControl()
        {
            return new PortControl1000TConfigV2();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortControl1000TConfigV2))){
                PortControl1000TConfigV2 cc = (PortControl1000TConfigV2)c;
                this.SetCfgRW(() => cc.Mdi, new PgmPortControlSNMP(this.PortIndex, 11));
                this.SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(this.PortIndex, 2));
                this.SetCfgRW(() => cc.AutoNeg, new PgmPortControlSNMP(this.PortIndex, 9));
                // In this list only ForcedSpeed passes a third argument, typeof(PortSpeed1000T).
                this.SetCfgRW(() => cc.ForcedSpeed, new PgmPortControlSNMP(this.PortIndex, 10, typeof(PortSpeed1000T)));
                this.SetCfgRW(() => cc.Advertise1000Fdx, new PgmPortControlSNMP(this.PortIndex, 3));
                this.SetCfgRW(() => cc.Advertise1000Hdx, new PgmPortControlSNMP(this.PortIndex, 4));
                this.SetCfgRW(() => cc.Advertise100Fdx, new PgmPortControlSNMP(this.PortIndex, 5));
                this.SetCfgRW(() => cc.Advertise100Hdx, new PgmPortControlSNMP(this.PortIndex, 6));
                this.SetCfgRW(() => cc.Advertise10Fdx, new PgmPortControlSNMP(this.PortIndex, 7));
                this.SetCfgRW(() => cc.Advertise10Hdx, new PgmPortControlSNMP(this.PortIndex, 8));
                return;
            }
            base.SetConfigRW(c);
        }
    }
}
