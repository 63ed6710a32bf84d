/*
 * Swaps in a newer control class and adds a link-status object, both bound to per-port SNMP
 * control accessors. NewStatus and NewControl supply PortStatus1000TV064 and
 * PortControl1000TConfigV3, and SetConfigRW binds them by exact type. Every other type goes to the
 * v057 SetConfigRW, including the statistics object that ExtensionStatistics selects there.
 */
using System;
using IXNEREN.Simuland4.Devices;
namespace IXNEREN.Simuland4.Devices
{
    using MyDevice = CfgCreatorPort1000T6097v064;
    public class CfgCreatorPort1000T6097v064 : CfgCreatorPort1000T6097v057
    {
        /// <summary>
        /// The flag is forwarded to the v057 constructor, which stores it, so NewStats there still
        /// honours it.
        /// </summary>
        public CfgCreatorPort1000T6097v064(int idx, int[] remap, bool extensionStatistics = true) : base(idx, remap, extensionStatistics)
        {
        }
        protected override PortBaseStatus NewStatus()
        {
            return new PortStatus1000TV064();
        }
        protected override PortControlBaseConfig NewControl()
        {
            return new PortControl1000TConfigV3();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            // NewControl here returns V3, so the V2 branch in v057 gets no object from this
            // factory; this list has no Advertise1000Hdx binding.
            if (c.GetType().Equals(typeof(PortControl1000TConfigV3))){
                PortControl1000TConfigV3 cc = (PortControl1000TConfigV3)c;
                this.SetCfgRW(() => cc.Mdi, new PgmPortControlSNMP(this.PortIndex, 11));
                this.SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(this.PortIndex, 2));
                this.SetCfgRW(() => cc.AutoNeg, new PgmPortControlSNMP(this.PortIndex, 9));
                this.SetCfgRW(() => cc.ForcedSpeed, new PgmPortControlSNMP(this.PortIndex, 10, typeof(PortSpeed1000T)));
                this.SetCfgRW(() => cc.Advertise1000Fdx, new PgmPortControlSNMP(this.PortIndex, 3));
                this.SetCfgRW(() => cc.Advertise100Fdx, new PgmPortControlSNMP(this.PortIndex, 5));
                this.SetCfgRW(() => cc.Advertise100Hdx, new PgmPortControlSNMP(this.PortIndex, 6));
                this.SetCfgRW(() => cc.Advertise10Fdx, new PgmPortControlSNMP(this.PortIndex, 7));
                this.SetCfgRW(() => cc.Advertise10Hdx, new PgmPortControlSNMP(this.PortIndex, 8));
                return;
            }
            if (c.GetType().Equals(typeof(PortStatus1000TV064))){
                PortStatus1000TV064 cc = (PortStatus1000TV064)c;
                // Status fields go through the same PgmPortControlSNMP accessor as the control
                // fields.
                cc.SetReadCache(false);
                this.SetCfgRW(() => cc.Link, new PgmPortControlSNMP(this.PortIndex, 12));
                this.SetCfgRW(() => cc.AnDone, new PgmPortControlSNMP(this.PortIndex, 14));
                // MdiMdiX and Speed also pass a type, PortMDIStatus or PortSpeedStatus, as the
                // third argument.
                this.SetCfgRW(() => cc.MdiMdiX, new PgmPortControlSNMP(this.PortIndex, 13, typeof(PortMDIStatus)));
                this.SetCfgRW(() => cc.Speed, new PgmPortControlSNMP(this.PortIndex, 15, typeof(PortSpeedStatus)));
                return;
            }
            base.SetConfigRW(c);
        }
    }
}
