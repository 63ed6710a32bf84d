/*
 * PoE 100Tx port creator that replaces the statistics object with PortStats6097StatusV057 and
 * binds its counters to SNMP-based accessors. Control, PoE, status, VLAN, ATU and rate objects are
 * still bound by CfgCreatorPort6S100TxPoe.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort6S100TxPoeV045 : CfgCreatorPort6S100TxPoe
    {
        public CfgCreatorPort6S100TxPoeV045(Int32 s, Int32 idx) : base(s, idx)
        {
        }

        public CfgCreatorPort6S100TxPoeV045(Int32 s, Int32 idx, string[] pnames, Int32[] spc, Int32 version) : base(s, idx, pnames, spc, version)
        {

        }

        protected override PortStatsBaseStatus NewStats()
        {
            return new PortStats6097StatusV057();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // This is the parent's status and statistics index: Port for slot 0, 10 + Port for
            // slot 1, otherwise 0. The PoE index is not needed here.
            Int32 idx = 0;

            switch (Slot)
            {
                case 0: idx = Port; break;
                case 1: idx = 10 + Port; break;
                default: break;
            }

            if (c.GetType().Equals(typeof(PortStats6097StatusV057)))
            {
                PortStats6097StatusV057 pc = (PortStats6097StatusV057)c;

                pc.SetReadCache(false);

                // Traffic counters use PgmPortStatsSNMP at idx, and the discard and error counters
                // use PgmIfTableSNMP at idx + 1, so slot 1 port 2 reads 12 and 13.
                SetCfgRW(() => pc.TotalIn, new PgmPortStatsSNMP(idx, 2));
                SetCfgRW(() => pc.TotalOut, new PgmPortStatsSNMP(idx, 4));
                SetCfgRW(() => pc.BroadcastIn, new PgmPortStatsSNMP(idx, 6));
                SetCfgRW(() => pc.BroadcastOut, new PgmPortStatsSNMP(idx, 7));
                SetCfgRW(() => pc.MulticastIn, new PgmPortStatsSNMP(idx, 8));
                SetCfgRW(() => pc.MulticastOut, new PgmPortStatsSNMP(idx, 9));
                SetCfgRW(() => pc.UnicastIn, new PgmPortStatsSNMP(idx, 10));
                SetCfgRW(() => pc.UnicastOut, new PgmPortStatsSNMP(idx, 11));
                SetCfgRW(() => pc.DiscardsIn, new PgmIfTableSNMP(idx + 1, 13));
                SetCfgRW(() => pc.ErrorIn, new PgmIfTableSNMP(idx + 1, 14));
                SetCfgRW(() => pc.UnknownProtosIn, new PgmIfTableSNMP(idx + 1, 15));
                SetCfgRW(() => pc.DiscardsOut, new PgmIfTableSNMP(idx + 1, 19));
                SetCfgRW(() => pc.ErrorsOut, new PgmIfTableSNMP(idx + 1, 20));
            }
            else
            {
                // Everything else, including the PoE types and the plain PortStats6097Status, goes
                // to CfgCreatorPort6S100TxPoe.SetConfigRW.
                base.SetConfigRW(c);
            }
        }

    }
}
