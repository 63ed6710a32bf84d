/*
 * Rebinds a 100TX port so that status, control and statistics go through SNMP accessors keyed by
 * PortIndex, instead of the parent's PHY register accessors. It creates PortControl100TxConfigV2
 * and PortStats6097StatusV057 and keeps PortStatus100Tx. SetConfigRW claims all three types before
 * the parent sees them. Rate configs and other types still reach the parent's bindings through
 * base.SetConfigRW.
 */
using System;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    // SW_01405_01_SG5428_ForaopRev_A_6097 & 00C_MT_SG5428_FW_PHY_v1.07_BOOT_v1.016
    // 100TX 모델용. UNI용 VlanTable을 사용함. VID 학습 기능이 없음
    // MT E model revision 2~0

    public class CfgCreatorPort100Tx6097v057 : CfgCreatorPort100Tx6097
    {
        public CfgCreatorPort100Tx6097v057(int idx, int[] remap) : base(idx, remap)
        {
        }

        protected override PortControlBaseConfig NewControl()
        {
            return new PortControl100TxConfigV2();
        }

        /// <summary>
        /// This returns the same class as the parent. Because this SetConfigRW checks
        /// PortStatus100Tx first, the parent's PHY-register branch for that type is not reached
        /// from here.
        /// </summary>
        protected override PortBaseStatus NewStatus()
        {
            return new PortStatus100Tx();
        }

        protected override PortStatsBaseStatus NewStats()
        {
            return new PortStats6097StatusV057();
        }

        /// <summary>
        /// Types are matched with Type.Equals, so a derived status or control class falls through
        /// to the parent unless a subclass handles it first.
        /// </summary>
        protected override void SetConfigRW(BaseConfig c)
        {
            {
                Type t = c.GetType();
                if (t.Equals(typeof(PortControl100TxConfigV2)))
                {
                    PortControl100TxConfigV2 cc = (PortControl100TxConfigV2)c;

                    SetCfgRW(() => cc.Mdi, new PgmPortControlSNMP(PortIndex, 11));
                    SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(PortIndex, 2));
                    SetCfgRW(() => cc.AutoNeg, new PgmPortControlSNMP(PortIndex, 9));
                    // ForcedSpeed passes the PortSpeed100Tx type as a third argument. The status
                    // Speed binding below uses the same index 10 and type, so both properties
                    // address the same accessor slot.
                    SetCfgRW(() => cc.ForcedSpeed, new PgmPortControlSNMP(PortIndex, 10, typeof(PortSpeed100Tx)));
                    SetCfgRW(() => cc.Advertise100Fdx, new PgmPortControlSNMP(PortIndex, 5));
                    SetCfgRW(() => cc.Advertise100Hdx, new PgmPortControlSNMP(PortIndex, 6));
                    SetCfgRW(() => cc.Advertise10Fdx, new PgmPortControlSNMP(PortIndex, 7));
                    SetCfgRW(() => cc.Advertise10Hdx, new PgmPortControlSNMP(PortIndex, 8));
                }
                else if (t.Equals(typeof(PortStatus100Tx)))
                {
                    PortStatus100Tx cc = (PortStatus100Tx)c;

                    // Link, AnDone and Mdi are read through the same port-control accessor as the
                    // writable settings above, at indexes 12, 14 and 13. SetReadCache(false) is
                    // applied before these bindings.
                    cc.SetReadCache(false);
                    SetCfgRW(() => cc.Link, new PgmPortControlSNMP(PortIndex, 12));
                    SetCfgRW(() => cc.AnDone, new PgmPortControlSNMP(PortIndex, 14));
                    SetCfgRW(() => cc.Mdi, new PgmPortControlSNMP(PortIndex, 13));
                    SetCfgRW(() => cc.Speed, new PgmPortControlSNMP(PortIndex, 10, typeof(PortSpeed100Tx)));
                }
                else if (t.Equals(typeof(PortStats6097StatusV057)))
                {
                    PortStats6097StatusV057 cc = (PortStats6097StatusV057)c;

                    cc.SetReadCache(false);

                    SetCfgRW(() => cc.TotalIn, new PgmPortStatsSNMP(PortIndex, 2));
                    SetCfgRW(() => cc.TotalOut, new PgmPortStatsSNMP(PortIndex, 4));
                    SetCfgRW(() => cc.BroadcastIn, new PgmPortStatsSNMP(PortIndex, 6));
                    SetCfgRW(() => cc.BroadcastOut, new PgmPortStatsSNMP(PortIndex, 7));
                    SetCfgRW(() => cc.MulticastIn, new PgmPortStatsSNMP(PortIndex, 8));
                    SetCfgRW(() => cc.MulticastOut, new PgmPortStatsSNMP(PortIndex, 9));
                    SetCfgRW(() => cc.UnicastIn, new PgmPortStatsSNMP(PortIndex, 10));
                    SetCfgRW(() => cc.UnicastOut, new PgmPortStatsSNMP(PortIndex, 11));

                    // The base counters above use PortIndex and these use PortIndex + 1. For
                    // PortIndex 0, the counters above get 0 and these get 1.
                    SetCfgRW(() => cc.DiscardsIn, new PgmIfTableSNMP(PortIndex + 1, 13)); //IF_TABLE에는 CPU port index가 앞에 추가됨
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
    }
}
