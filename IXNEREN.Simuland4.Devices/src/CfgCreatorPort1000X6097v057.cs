/*
 * Gives the port a fiber control object and a choice of statistics class, and binds both to
 * per-port SNMP accessors. NewControl returns PortControlFiberConfig, so the V2 branch inherited
 * from v055 gets no object from this factory. NewStats builds the extended V057 statistics when
 * ExtensionStatistics is true, and these are bound below. Otherwise it builds the plain SNMP
 * class, which base.SetConfigRW passes on to v054.
 */
using System;
using IXNEREN.Simuland4.Devices;
namespace IXNEREN.Simuland4.Devices
{
    using MyDevice = CfgCreatorPort1000X6097v057;
    public class CfgCreatorPort1000X6097v057 : CfgCreatorPort1000X6097v055
    {
        /// <summary>
        /// idx and remap go to v055 unchanged; the flag defaults to true and is stored once the
        /// base constructor has returned.
        /// </summary>
        public CfgCreatorPort1000X6097v057(int idx, int[] remap, bool extensionStatistics = true) : base(idx, remap)
        {
            this.ExtensionStatistics = extensionStatistics;
        }
        protected override PortControlBaseConfig NewControl()
        {
            return new PortControlFiberConfig();
        }
        protected override PortStatsBaseStatus NewStats()
        {
            // The flag is read at each call rather than fixed at construction.
            if (this.ExtensionStatistics){
                return new PortStats6097StatusV057();
            }
            return new PortStats6097StatusSNMP();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortControlFiberConfig))){
                PortControlFiberConfig cc = (PortControlFiberConfig)c;
                // The fiber list uses the same accessor numbers as the V2 control list but binds
                // no Mdi or ForcedSpeed field.
                this.SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(this.PortIndex, 2));
                this.SetCfgRW(() => cc.AutoNeg, new PgmPortControlSNMP(this.PortIndex, 9));
                this.SetCfgRW(() => cc.Advertise1000Fdx, new PgmPortControlSNMP(this.PortIndex, 3));
                this.SetCfgRW(() => cc.Advertise1000Hdx, new PgmPortControlSNMP(this.PortIndex, 4));
                this.SetCfgRW(() => cc.Advertise100Fdx, new PgmPortControlSNMP(this.PortIndex, 5));
                this.SetCfgRW(() => cc.Advertise100Hdx, new PgmPortControlSNMP(this.PortIndex, 6));
                this.SetCfgRW(() => cc.Advertise10Fdx, new PgmPortControlSNMP(this.PortIndex, 7));
                this.SetCfgRW(() => cc.Advertise10Hdx, new PgmPortControlSNMP(this.PortIndex, 8));
                return;
            }
            if (c.GetType().Equals(typeof(PortStats6097StatusV057))){
                PortStats6097StatusV057 cc = (PortStats6097StatusV057)c;
                // The extended class binds the eight counters of the SNMP class plus five
                // interface-table counters.
                cc.SetReadCache(false);
                this.SetCfgRW(() => cc.TotalIn, new PgmPortStatsSNMP(this.PortIndex, 2));
                this.SetCfgRW(() => cc.TotalOut, new PgmPortStatsSNMP(this.PortIndex, 4));
                this.SetCfgRW(() => cc.BroadcastIn, new PgmPortStatsSNMP(this.PortIndex, 6));
                this.SetCfgRW(() => cc.BroadcastOut, new PgmPortStatsSNMP(this.PortIndex, 7));
                this.SetCfgRW(() => cc.MulticastIn, new PgmPortStatsSNMP(this.PortIndex, 8));
                this.SetCfgRW(() => cc.MulticastOut, new PgmPortStatsSNMP(this.PortIndex, 9));
                this.SetCfgRW(() => cc.UnicastIn, new PgmPortStatsSNMP(this.PortIndex, 10));
                this.SetCfgRW(() => cc.UnicastOut, new PgmPortStatsSNMP(this.PortIndex, 11));
                // PgmIfTableSNMP gets PortIndex + 1, so a port at index 3 passes 4, while the
                // statistics accessors above take the index unchanged.
                this.SetCfgRW(() => cc.DiscardsIn, new PgmIfTableSNMP(this.PortIndex + 1, 13));
                this.SetCfgRW(() => cc.ErrorIn, new PgmIfTableSNMP(this.PortIndex + 1, 14));
                this.SetCfgRW(() => cc.UnknownProtosIn, new PgmIfTableSNMP(this.PortIndex + 1, 15));
                this.SetCfgRW(() => cc.DiscardsOut, new PgmIfTableSNMP(this.PortIndex + 1, 19));
                this.SetCfgRW(() => cc.ErrorsOut, new PgmIfTableSNMP(this.PortIndex + 1, 20));
                return;
            }
            base.SetConfigRW(c);
        }
        public bool ExtensionStatistics { get; set; }
    }
}
