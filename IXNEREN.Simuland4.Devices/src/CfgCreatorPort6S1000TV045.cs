/*
 * Port creator for a 1000T port that swaps the statistics object for PortStats6097StatusV057 and
 * binds its counters to SNMP-based accessors. Every other object type is left to
 * CfgCreatorPort6S1000T.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort6S1000TV045 : CfgCreatorPort6S1000T
    {
        public CfgCreatorPort6S1000TV045(Int32 s, Int32 idx) : base(s, idx)
        {
        }

        public CfgCreatorPort6S1000TV045(Int32 s, Int32 idx, string[] pnames, Int32[] spc, Int32 version) : base(s, idx, pnames, spc, version)
        {
            
        }

        protected override PortStatsBaseStatus NewStats()
        {
            return new PortStats6097StatusV057();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // The module index is 22 only for slot 3 port 2; every other position uses 0.
            Int32 mod_idx = 0;
            switch (Slot)
            {
                case 3: if (Port == 2) { mod_idx = 22; } break;
                default: break;
            }

            if (c.GetType().Equals(typeof(PortStats6097StatusV057)))
            {
                PortStats6097StatusV057 pc = (PortStats6097StatusV057)c;

                // Read caching is switched off with SetReadCache(false) before the counters are
                // bound.
                pc.SetReadCache(false);

                // Traffic counters use PgmPortStatsSNMP at the module index, and the discard and
                // error counters use PgmIfTableSNMP at the module index plus one. So slot 3 port 2
                // reads 22 and 23, and any other port reads 0 and 1.
                SetCfgRW(() => pc.TotalIn,      new PgmPortStatsSNMP(mod_idx, 2));
                SetCfgRW(() => pc.TotalOut,     new PgmPortStatsSNMP(mod_idx, 4));
                SetCfgRW(() => pc.BroadcastIn,  new PgmPortStatsSNMP(mod_idx, 6));
                SetCfgRW(() => pc.BroadcastOut, new PgmPortStatsSNMP(mod_idx, 7));
                SetCfgRW(() => pc.MulticastIn,  new PgmPortStatsSNMP(mod_idx, 8));
                SetCfgRW(() => pc.MulticastOut, new PgmPortStatsSNMP(mod_idx, 9));
                SetCfgRW(() => pc.UnicastIn,    new PgmPortStatsSNMP(mod_idx, 10));
                SetCfgRW(() => pc.UnicastOut,   new PgmPortStatsSNMP(mod_idx, 11));
                SetCfgRW(() => pc.DiscardsIn,   new PgmIfTableSNMP(mod_idx+1, 13));
                SetCfgRW(() => pc.ErrorIn,      new PgmIfTableSNMP(mod_idx+1, 14));
                SetCfgRW(() => pc.UnknownProtosIn, new PgmIfTableSNMP(mod_idx + 1, 15));
                SetCfgRW(() => pc.DiscardsOut,  new PgmIfTableSNMP(mod_idx+1, 19));
                SetCfgRW(() => pc.ErrorsOut,    new PgmIfTableSNMP(mod_idx+1, 20));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
