/*
 * Switches the PoE 100TX port's statistics to PortStats6097StatusSNMP and binds its eight traffic
 * counters to SNMP port-statistics indexes for PortIndex. All other objects, including status and
 * the PoE config, keep the bindings of the v050 parent.
 */
using System;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    // HW_01457_01_FS105PS30W // MT E model revision 2~0
    // 100TX Fiber
    // - MT E 2~0과 유사. Port Statistics Read가 SNMP를 사용함.
    class CfgCreatorPort100TxPoe6097v055 : CfgCreatorPort100TxPoe6097v050
    {
        public CfgCreatorPort100TxPoe6097v055(int idx, int[] remap) : base(idx, remap)
        {
        }

        protected override PortStatsBaseStatus NewStats()
        {
            return new PortStats6097StatusSNMP();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            {
                Type t = c.GetType();
                // Only the eight base counters are bound, at indexes 2, 4 and 6 through 11. This
                // class has no interface-table counters, unlike PortStats6097StatusV057, which the
                // v057 subclass binds.
                if (t.Equals(typeof(PortStats6097StatusSNMP)))
                {
                    PortStats6097StatusSNMP cc = (PortStats6097StatusSNMP)c;

                    cc.SetReadCache(false);
                    SetCfgRW(() => cc.TotalIn, new PgmPortStatsSNMP(PortIndex, 2));
                    SetCfgRW(() => cc.TotalOut, new PgmPortStatsSNMP(PortIndex, 4));
                    SetCfgRW(() => cc.BroadcastIn, new PgmPortStatsSNMP(PortIndex, 6));
                    SetCfgRW(() => cc.BroadcastOut, new PgmPortStatsSNMP(PortIndex, 7));
                    SetCfgRW(() => cc.MulticastIn, new PgmPortStatsSNMP(PortIndex, 8));
                    SetCfgRW(() => cc.MulticastOut, new PgmPortStatsSNMP(PortIndex, 9));
                    SetCfgRW(() => cc.UnicastIn, new PgmPortStatsSNMP(PortIndex, 10));
                    SetCfgRW(() => cc.UnicastOut, new PgmPortStatsSNMP(PortIndex, 11));
                }
                else
                {
                    base.SetConfigRW(c);
                }
            }
        }
    }
}
