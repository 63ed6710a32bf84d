/*
 * Creates the control and statistics objects for one port and binds each of their properties to an
 * SNMP accessor keyed by PortIndex. NewControl and NewStats build the objects. SetConfigRW
 * receives one object per call, picks a branch by its exact runtime type, binds the fields with
 * SetCfgRW and returns, and hands any other type to the v055 base. The ExtensionStatistics
 * property decides which statistics class NewStats builds, and so whether this class or the base
 * binds it.
 */
using System;
using IXNEREN.Simuland4.Devices;
namespace IXNEREN.Simuland4.Devices
{
    using MyDevice = CfgCreatorPort1000T6097v057;
    public class CfgCreatorPort1000T6097v057 : CfgCreatorPort1000T6097v055
    {
        /// <summary>
        /// idx and remap go to the base unchanged; extensionStatistics defaults to true, so callers
        /// that omit it get the extended statistics class.
        /// </summary>
        public CfgCreatorPort1000T6097v057(int idx, int[] remap, bool extensionStatistics = true) : base(idx, remap)
        {
            this.ExtensionStatistics = extensionStatistics;
        }
        protected override PortControlBaseConfig NewControl()
        {
            return new PortControl1000TConfigV2();
        }
        protected override PortStatsBaseStatus NewStats()
        {
            // The property is read at each call, so changing it affects only statistics objects
            // created afterwards.
            if (this.ExtensionStatistics){
                return new PortStats6097StatusV057();
            }
            // With the flag off, the plain SNMP class is returned; no branch below matches it, so
            // SetConfigRW passes it to the base.
            return new PortStats6097StatusSNMP();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            // The comparison is on the exact type, so a subclass of PortControl1000TConfigV2 would
            // not match and would fall through to base.SetConfigRW.
            if (c.GetType().Equals(typeof(PortControl1000TConfigV2))){
                PortControl1000TConfigV2 cc = (PortControl1000TConfigV2)c;
                this.SetCfgRW(() => cc.Mdi, new PgmPortControlSNMP(this.PortIndex, 11));
                this.SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(this.PortIndex, 2));
                this.SetCfgRW(() => cc.AutoNeg, new PgmPortControlSNMP(this.PortIndex, 9));
                this.SetCfgRW(() => cc.ForcedSpeed, new PgmPortControlSNMP(this.PortIndex, 10, typeof(PortSpeed1000T)));
                this.SetCfgRW(() => cc.Advertise1000Fdx, new PgmPortControlSNMP(this.PortIndex, 3));
                this.SetCfgRW(() => cc.Advertise1000Hdx, new PgmPortControlSNMP(this.PortIndex, 4));
                this.SetCfgRW(() => cc.Advertise100Fdx, new PgmPortControlSNMP(this.PortIndex, 5));
                this.SetCfgRW(() => cc.Advertise100Hdx, new PgmPortControlSNMP(this.PortIndex, 6));
                this.SetCfgRW(() => cc.Advertise10Fdx, new PgmPortControlSNMP(this.PortIndex, 7));
                this.SetCfgRW(() => cc.Advertise10Hdx, new PgmPortControlSNMP(this.PortIndex, 8));
                // Returning here skips base.SetConfigRW for this object.
                return;
            }
            if (c.GetType().Equals(typeof(PortStats6097StatusV057))){
                PortStats6097StatusV057 cc = (PortStats6097StatusV057)c;
                // Every status and statistics branch in these creators makes this call before
                // binding, while control configs do not.
                cc.SetReadCache(false);
                this.SetCfgRW(() => cc.TotalIn, new PgmPortStatsSNMP(this.PortIndex, 2));
                this.SetCfgRW(() => cc.TotalOut, new PgmPortStatsSNMP(this.PortIndex, 4));
                this.SetCfgRW(() => cc.BroadcastIn, new PgmPortStatsSNMP(this.PortIndex, 6));
                this.SetCfgRW(() => cc.BroadcastOut, new PgmPortStatsSNMP(this.PortIndex, 7));
                this.SetCfgRW(() => cc.MulticastIn, new PgmPortStatsSNMP(this.PortIndex, 8));
                this.SetCfgRW(() => cc.MulticastOut, new PgmPortStatsSNMP(this.PortIndex, 9));
                this.SetCfgRW(() => cc.UnicastIn, new PgmPortStatsSNMP(this.PortIndex, 10));
                this.SetCfgRW(() => cc.UnicastOut, new PgmPortStatsSNMP(this.PortIndex, 11));
                // The interface-table accessor takes PortIndex + 1, while the statistics accessors
                // above take PortIndex unchanged; for PortIndex 0 it is passed 1.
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
