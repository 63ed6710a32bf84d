/*
 * Gives the port an SNMP statistics object and binds its eight in and out counters to per-port
 * SNMP statistics accessors. It derives from CfgCreatorPort1000X6097 and not from the v050 class,
 * so Link is still bound through the switch register there. Every other object goes to that
 * parent.
 */
using System;
using IXNEREN.Simuland4.Devices;
namespace IXNEREN.Simuland4.Devices
{
    using MyDevice = CfgCreatorPort1000X6097v054;
    public class CfgCreatorPort1000X6097v054 : CfgCreatorPort1000X6097
    {
        public CfgCreatorPort1000X6097v054(int idx, int[] remap) : base(idx, remap)
        {
        }
        protected override PortStatsBaseStatus NewStats()
        {
            return new PortStats6097StatusSNMP();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortStats6097StatusSNMP))){
                PortStats6097StatusSNMP cc = (PortStats6097StatusSNMP)c;
                cc.SetReadCache(false);
                // TotalIn and TotalOut use 2 and 4; the broadcast, multicast and unicast in/out
                // pairs use 6 through 11.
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
            base.SetConfigRW(c);
        }
    }
}
