/*
 * Builds the configuration objects for one fiber port and binds their properties to SNMP-backed
 * accessors for that port. The New* factory overrides choose which statistics and control classes
 * exist. SetConfigRW then receives each object, matches its exact runtime type, and attaches
 * accessors through SetCfgRW. Any type it does not list goes to the base creator, including the
 * SNMP-only statistics class.
 */
using System;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    //SW_01405_03_NV_SG5428_6097 + HW_01404_0x_V1_0
    public class CfgCreatorPort100Fx6097V057 : CfgCreatorPort100Fx6097V055
    {
        /// <summary>
        /// The statistics flag is stored after the base constructor has run, and NewStats reads it
        /// later. It defaults to true, so a caller passing only two arguments gets the extended
        /// counters.
        /// </summary>
        public CfgCreatorPort100Fx6097V057(int idx, int[] remap, bool extensionStatistics = true) : base(idx, remap)
        {
            this.ExtensionStatistics = extensionStatistics;
        }

        /// <summary>
        /// ExtensionStatistics picks the class. True gives PortStats6097StatusV057, which this
        /// class binds itself. False gives PortStats6097StatusSNMP, which is left to
        /// base.SetConfigRW.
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

        protected override PortControlBaseConfig NewControl()
        {
            return new PortControlFiberConfig();
        }

        /// <summary>
        /// Dispatch uses Type.Equals, so only an object whose runtime type is exactly one of the
        /// listed classes takes a branch. A subclass of those classes falls through to
        /// base.SetConfigRW.
        /// </summary>
        protected override void SetConfigRW(BaseConfig c)
        {
            {
                Type t = c.GetType();
                if (t.Equals(typeof(PortStats6097StatusV057)))
                {
                    PortStats6097StatusV057 cc = (PortStats6097StatusV057)c;

                    // SetReadCache(false) is applied to the statistics object before its accessors
                    // are registered. The fiber control branch below does not call it.
                    cc.SetReadCache(false);
                    SetCfgRW(() => cc.TotalIn, new PgmPortStatsSNMP(PortIndex, 2));
                    SetCfgRW(() => cc.TotalOut, new PgmPortStatsSNMP(PortIndex, 4));
                    SetCfgRW(() => cc.BroadcastIn, new PgmPortStatsSNMP(PortIndex, 6));
                    SetCfgRW(() => cc.BroadcastOut, new PgmPortStatsSNMP(PortIndex, 7));
                    SetCfgRW(() => cc.MulticastIn, new PgmPortStatsSNMP(PortIndex, 8));
                    SetCfgRW(() => cc.MulticastOut, new PgmPortStatsSNMP(PortIndex, 9));
                    SetCfgRW(() => cc.UnicastIn, new PgmPortStatsSNMP(PortIndex, 10));
                    SetCfgRW(() => cc.UnicastOut, new PgmPortStatsSNMP(PortIndex, 11));

                    // The interface-table counters use PortIndex + 1 while the counters above use
                    // PortIndex. For PortIndex 2, the counters above get 2 and these get 3.
                    SetCfgRW(() => cc.DiscardsIn, new PgmIfTableSNMP(PortIndex + 1, 13)); //IF_TABLE에는 CPU port index가 앞에 추가됨
                    SetCfgRW(() => cc.ErrorIn, new PgmIfTableSNMP(PortIndex + 1, 14));
                    SetCfgRW(() => cc.UnknownProtosIn, new PgmIfTableSNMP(PortIndex + 1, 15));
                    SetCfgRW(() => cc.DiscardsOut, new PgmIfTableSNMP(PortIndex + 1, 19));
                    SetCfgRW(() => cc.ErrorsOut, new PgmIfTableSNMP(PortIndex + 1, 20));
                }
                else if (t.Equals(typeof(PortControlFiberConfig)))
                {
                    PortControlFiberConfig cc = (PortControlFiberConfig)c;

                    SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(PortIndex, 2));
                    SetCfgRW(() => cc.AutoNeg, new PgmPortControlSNMP(PortIndex, 9));
                    SetCfgRW(() => cc.Advertise1000Fdx, new PgmPortControlSNMP(PortIndex, 3));
                    SetCfgRW(() => cc.Advertise1000Hdx, new PgmPortControlSNMP(PortIndex, 4));
                    SetCfgRW(() => cc.Advertise100Fdx, new PgmPortControlSNMP(PortIndex, 5));
                    SetCfgRW(() => cc.Advertise100Hdx, new PgmPortControlSNMP(PortIndex, 6));
                    SetCfgRW(() => cc.Advertise10Fdx, new PgmPortControlSNMP(PortIndex, 7));
                    SetCfgRW(() => cc.Advertise10Hdx, new PgmPortControlSNMP(PortIndex, 8));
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
