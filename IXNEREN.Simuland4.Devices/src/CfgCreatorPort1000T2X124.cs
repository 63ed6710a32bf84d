/*
 * Supplies the control and status objects for a 1000T port and binds their properties to SNMP
 * port-control accessors. NewControl and NewStatus pick the concrete types. SetConfigRW later
 * receives such an object, matches its exact runtime type, and pairs each property with a
 * PgmPortControlSNMP built from PortIndex and a fixed number. Any other type, including a subclass
 * of either handled type, falls through to the base creator.
 */
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Cfg creator for special device port 1000Tx v064
    /// </summary>
    public abstract class CfgCreatorPort1000T2X124 : CfgCreatorPort63932X124
    {
        public CfgCreatorPort1000T2X124(int idx, int[] remap) : base(idx, remap)
        {

        }
        protected override PortControlBaseConfig NewControl() { return new PortControl1000TJumboConfigV3(); }
        protected override PortBaseStatus NewStatus() { return new PortStatus1000TV064(); }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortControl1000TJumboConfigV3)))
            {
                PortControl1000TJumboConfigV3 cc = (PortControl1000TJumboConfigV3)c;
                SetCfgRW(() => cc.Mdi, new PgmPortControlSNMP(PortIndex, 11));
                SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(PortIndex, 2));
                SetCfgRW(() => cc.AutoNeg, new PgmPortControlSNMP(PortIndex, 9));
                // ForcedSpeed passes a type as a third argument, as MdiMdiX and Speed do below;
                // every other binding uses the two-argument form.
                SetCfgRW(() => cc.ForcedSpeed, new PgmPortControlSNMP(PortIndex, 10, typeof(PortSpeed1000T)));
                SetCfgRW(() => cc.Advertise1000Fdx, new PgmPortControlSNMP(PortIndex, 3));
                SetCfgRW(() => cc.Advertise100Fdx, new PgmPortControlSNMP(PortIndex, 5));
                SetCfgRW(() => cc.Advertise100Hdx, new PgmPortControlSNMP(PortIndex, 6));
                SetCfgRW(() => cc.Advertise10Fdx, new PgmPortControlSNMP(PortIndex, 7));
                SetCfgRW(() => cc.Advertise10Hdx, new PgmPortControlSNMP(PortIndex, 8));
                SetCfgRW(() => cc.Jumbo, new PgmPortControlSNMP(PortIndex, 41));
            }
            else if (c.GetType().Equals(typeof(PortStatus1000TV064)))
            {
                PortStatus1000TV064 cc = (PortStatus1000TV064)c;
                // Read caching is switched off only for the status object; the control object
                // above gets no such call, and this happens before any status property is bound.
                cc.SetReadCache(false);
                SetCfgRW(() => cc.Link, new PgmPortControlSNMP(PortIndex, 12));
                SetCfgRW(() => cc.AnDone, new PgmPortControlSNMP(PortIndex, 14));
                SetCfgRW(() => cc.MdiMdiX, new PgmPortControlSNMP(PortIndex, 13, typeof(PortMDIStatus)));
                SetCfgRW(() => cc.Speed, new PgmPortControlSNMP(PortIndex, 15, typeof(PortSpeedStatus)));
            }
            else base.SetConfigRW(c);
        }
    }
}
