/*
 * Statistics for a 6S SFP port, using PortStats6097StatusV057. Counters are read over SNMP. In/out
 * totals and traffic-type counters come from PgmPortStatsSNMP with a stats index, and discard,
 * error and unknown-protocol counters come from PgmIfTableSNMP with an interface row one higher.
 * Only slot 3 ports 0 and 1 get a non-zero index; other combinations use 0.
 */
using System;
using IXNEREN.Share;
using Serilog;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort6SSfpV045 : CfgCreatorPort6SSfpV042
    {
        public CfgCreatorPort6SSfpV045(int s, int idx) : base(s, idx) { }

        public CfgCreatorPort6SSfpV045(int s, int idx, string[] pnames, int[] spc, int version) : base(s, idx, pnames, spc, version) { }

        protected override PortStatsBaseStatus NewStats() {
            return new PortStats6097StatusV057();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            // Example: Slot 3 Port 1 gives cpuPort 21, so stats use index 21 and the ifTable rows
            // use 22. Every other slot/port pair uses 0 and row 1.
            int cpuPort = 0;
            if ((Slot == 3) && (Port == 0)) cpuPort = 20;
            if ((Slot == 3) && (Port == 1)) cpuPort = 21;

            if (c.GetType().Equals(typeof(PortStats6097StatusV057)))
            {
                PortStats6097StatusV057 cc = ((PortStats6097StatusV057)c);
                cc.SetReadCache(false);
                // This binding and the others in this branch are attached only after read caching
                // is set to false.
                SetCfgRW(() => cc.TotalIn, new PgmPortStatsSNMP(cpuPort, 2));
                SetCfgRW(() => cc.TotalOut, new PgmPortStatsSNMP(cpuPort, 4));
                SetCfgRW(() => cc.BroadcastIn, new PgmPortStatsSNMP(cpuPort, 6));
                SetCfgRW(() => cc.BroadcastOut, new PgmPortStatsSNMP(cpuPort, 7));
                SetCfgRW(() => cc.MulticastIn, new PgmPortStatsSNMP(cpuPort, 8));
                SetCfgRW(() => cc.MulticastOut, new PgmPortStatsSNMP(cpuPort, 9));
                SetCfgRW(() => cc.UnicastIn, new PgmPortStatsSNMP(cpuPort, 10));
                SetCfgRW(() => cc.UnicastOut, new PgmPortStatsSNMP(cpuPort, 11));
                // The column arguments work out to 13, 14, 15, 19 and 20 for the five ifTable
                // counters.
                SetCfgRW(() => cc.DiscardsIn, new PgmIfTableSNMP(cpuPort + 1, 19 - 6));
                SetCfgRW(() => cc.ErrorIn, new PgmIfTableSNMP(cpuPort + 1, 20 - 6));
                SetCfgRW(() => cc.UnknownProtosIn, new PgmIfTableSNMP(cpuPort + 1, 21 - 6));
                SetCfgRW(() => cc.DiscardsOut, new PgmIfTableSNMP(cpuPort + 1, 25 - 6));
                SetCfgRW(() => cc.ErrorsOut, new PgmIfTableSNMP(cpuPort + 1, 26 - 6));
            }
            else base.SetConfigRW(c);
        }
    }
}
