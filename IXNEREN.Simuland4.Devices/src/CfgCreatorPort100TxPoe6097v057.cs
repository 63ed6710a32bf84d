/*
 * Completes the PoE 100TX creator with SNMP-bound port control. When ExtensionStatistics is set,
 * it also uses the extended statistics class, which adds interface-table error and discard
 * counters. NewControl and NewStats decide which classes exist. SetConfigRW binds
 * PortControl100TxConfigV2 and PortStats6097StatusV057 itself and passes the SNMP-only statistics
 * class, status and PoE config down to the v055 and v050 parents.
 */
using System;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    // HW_01457_02_FS105PS30W // MT E model revision 2~0
    //
    // 100TX : MT E model revision 2~0 대응...STD, PTP 모델 공용
    // - IF_TABLE을 읽을 때 column 13, 14, 15, 19, 20을 읽음
    class CfgCreatorPort100TxPoe6097v057 : CfgCreatorPort100TxPoe6097v055
    {
        /// <summary>
        /// The flag defaults to true. It is set after the base constructor returns, and NewStats
        /// reads it each time it runs.
        /// </summary>
        public CfgCreatorPort100TxPoe6097v057(int idx, int[] remap, bool extensionStatistics = true) : base(idx, remap)
        {
            this.ExtensionStatistics = extensionStatistics;
        }

        protected override PortControlBaseConfig NewControl()
        {
            return new PortControl100TxConfigV2();
        }

        /// <summary>
        /// With ExtensionStatistics false, the result is PortStats6097StatusSNMP, which the v055
        /// parent binds with only the eight base counters. With true, the V057 class gets those
        /// same eight counters plus five interface-table counters below.
        /// </summary>
        protected override PortStatsBaseStatus NewStats()
        {
            if (this.ExtensionStatistics)
            {
                return new PortStats6097StatusV057();
            }
            else
            {
                return new PortStats6097StatusSNMP();
            }
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            {
                Type t = c.GetType();
                // The control bindings match the 100TX v057 creator: Mdi at 11, ForcedSpeed at 10
                // with the PortSpeed100Tx type, and the Advertise flags at 5 through 8.
                if (t.Equals(typeof(PortControl100TxConfigV2)))
                {
                    PortControl100TxConfigV2 cc = (PortControl100TxConfigV2)c;

                    SetCfgRW(() => cc.Mdi, new PgmPortControlSNMP(PortIndex, 11));
                    SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(PortIndex, 2));
                    SetCfgRW(() => cc.AutoNeg, new PgmPortControlSNMP(PortIndex, 9));
                    SetCfgRW(() => cc.ForcedSpeed, new PgmPortControlSNMP(PortIndex, 10, typeof(PortSpeed100Tx)));
                    SetCfgRW(() => cc.Advertise100Fdx, new PgmPortControlSNMP(PortIndex, 5));
                    SetCfgRW(() => cc.Advertise100Hdx, new PgmPortControlSNMP(PortIndex, 6));
                    SetCfgRW(() => cc.Advertise10Fdx, new PgmPortControlSNMP(PortIndex, 7));
                    SetCfgRW(() => cc.Advertise10Hdx, new PgmPortControlSNMP(PortIndex, 8));
                }
                else if (t.Equals(typeof(PortStats6097StatusV057)))
                {
                    PortStats6097StatusV057 cc = (PortStats6097StatusV057)c;

                    cc.SetReadCache(false);
                    //base
                    SetCfgRW(() => cc.TotalIn, new PgmPortStatsSNMP(PortIndex, 2));
                    SetCfgRW(() => cc.TotalOut, new PgmPortStatsSNMP(PortIndex, 4));
                    SetCfgRW(() => cc.BroadcastIn, new PgmPortStatsSNMP(PortIndex, 6));
                    SetCfgRW(() => cc.BroadcastOut, new PgmPortStatsSNMP(PortIndex, 7));
                    SetCfgRW(() => cc.MulticastIn, new PgmPortStatsSNMP(PortIndex, 8));
                    SetCfgRW(() => cc.MulticastOut, new PgmPortStatsSNMP(PortIndex, 9));
                    SetCfgRW(() => cc.UnicastIn, new PgmPortStatsSNMP(PortIndex, 10));
                    SetCfgRW(() => cc.UnicastOut, new PgmPortStatsSNMP(PortIndex, 11));
                    //ext
                    SetCfgRW(() => cc.DiscardsIn, new PgmIfTableSNMP(PortIndex + 1, 13)); //IF_TABLE에는 CPU port index가 앞에 추가됨
                    // Like DiscardsIn above, each interface-table counter uses PortIndex + 1. For
                    // PortIndex 4, these counters get 5 while the base counters above get 4.
                    SetCfgRW(() => cc.ErrorIn, new PgmIfTableSNMP(PortIndex + 1, 14));
                    SetCfgRW(() => cc.UnknownProtosIn, new PgmIfTableSNMP(PortIndex + 1, 15));
                    SetCfgRW(() => cc.DiscardsOut, new PgmIfTableSNMP(PortIndex + 1, 19));
                    SetCfgRW(() => cc.ErrorsOut, new PgmIfTableSNMP(PortIndex + 1, 20));
                }
                else
                {
                    base.SetConfigRW(c);
                }
            }
        }

        public bool ExtensionStatistics { get; set; }
    }
}
