/*
 * Adds an SNMP statistics object and a PortControl100TxConfigV2 control object to the port, each
 * bound to per-port SNMP accessors. It derives from CfgCreatorPort100Fx6097 rather than the v050
 * class, so Link is still bound to the switch register. Any type without a branch here, such as
 * the status object, goes to that parent.
 */
using System;
using IXNEREN.Simuland4.Devices;
namespace IXNEREN.Simuland4.Devices
{
    using MyDevice = CfgCreatorPort100Fx6097V055;
    public class CfgCreatorPort100Fx6097V055 : CfgCreatorPort100Fx6097
    {
        public CfgCreatorPort100Fx6097V055(int idx, int[] remap) : base(idx, remap)
        {
        }
        protected override PortStatsBaseStatus NewStats()
        {
            return new PortStats6097StatusSNMP();
        }
        protected override PortControlBaseConfig NewControl()
        {
            return new PortControl100TxConfigV2();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortStats6097StatusSNMP))){
                PortStats6097StatusSNMP cc = (PortStats6097StatusSNMP)c;
                // Read caching is turned off for the counters but not for the control object bound
                // below.
                cc.SetReadCache(false);
                this.SetCfgRW(() => cc.TotalIn, new PgmPortStatsSNMP(this.PortIndex, 2));
                this.SetCfgRW(() => cc.TotalOut, new PgmPortStatsSNMP(this.PortIndex, 4));
                this.SetCfgRW(() => cc.BroadcastIn, new PgmPortStatsSNMP(this.PortIndex, 6));
                this.SetCfgRW(() => cc.BroadcastOut, new PgmPortStatsSNMP(this.PortIndex, 7));
                this.SetCfgRW(() => cc.MulticastIn, new PgmPortStatsSNMP(this.PortIndex, 8));
                this.SetCfgRW(() => cc.MulticastOut, new PgmPortStatsSNMP(this.PortIndex, 9));
                this.SetCfgRW(() => cc.UnicastIn, new PgmPortStatsSNMP(this.PortIndex, 10));
                this.SetCfgRW(() => cc.UnicastOut, new PgmPortStatsSNMP(this.PortIndex, 11));
                return;
            }
            if (c.GetType().Equals(typeof(PortControl100TxConfigV2))){
                // Binds the same fields as the V2 1000T control list except the two 1000
                // advertisement flags.
                PortControl100TxConfigV2 cc = (PortControl100TxConfigV2)c;
                this.SetCfgRW(() => cc.Mdi, new PgmPortControlSNMP(this.PortIndex, 11));
                this.SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(this.PortIndex, 2));
                this.SetCfgRW(() => cc.AutoNeg, new PgmPortControlSNMP(this.PortIndex, 9));
                // ForcedSpeed passes typeof(PortSpeed1000T), the same type the 1000T creators use.
                this.SetCfgRW(() => cc.ForcedSpeed, new PgmPortControlSNMP(this.PortIndex, 10, typeof(PortSpeed1000T)));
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
