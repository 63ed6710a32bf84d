/*
 * Extends the v058 port config creator for this port type. When jumbo support is enabled,
 * NewControl builds a jumbo-capable control config. NewStatus always builds a PortStatus1000TV064.
 * SetConfigRW binds the fields of both objects to PgmPortControlSNMP accessors keyed by PortIndex
 * and a per-field number. The New* factories choose the config types, and SetConfigRW then wires
 * each created object. Matching is on the exact runtime type, so any other object, including
 * subclasses of these types, is passed to the base class.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort1000T6165v064 : CfgCreatorPort1000T6165v058
    {
        public CfgCreatorPort1000T6165v064(int idx, int[] remap, bool jumboEna = true, bool extensionStatistics = true) : base(idx, remap, jumboEna, extensionStatistics) { }

        protected override PortControlBaseConfig NewControl()
        {
            // With JumboEnabled false, the base factory decides the control type, and only a
            // PortControl1000TJumboConfigV3 gets the bindings below.
            if (JumboEnabled)
                return new PortControl1000TJumboConfigV3();
            return base.NewControl();
        }

        protected override PortBaseStatus NewStatus()
        {
            return new PortStatus1000TV064();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortControl1000TJumboConfigV3)))
            {
                var cc = (PortControl1000TJumboConfigV3)c;
                SetCfgRW(() => cc.Mdi, new PgmPortControlSNMP(PortIndex, 11));
                SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(PortIndex, 2));
                SetCfgRW(() => cc.AutoNeg, new PgmPortControlSNMP(PortIndex, 9));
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
                var cc = (PortStatus1000TV064)c;
                cc.SetReadCache(false);
                SetCfgRW(() => cc.Link, new PgmPortControlSNMP(PortIndex, 12));
                SetCfgRW(() => cc.AnDone, new PgmPortControlSNMP(PortIndex, 14));
                // Enum-valued fields such as MdiMdiX and Speed pass their value type as a third
                // argument; the plain flags bind with the index form only.
                SetCfgRW(() => cc.MdiMdiX, new PgmPortControlSNMP(PortIndex, 13, typeof(PortMDIStatus)));
                SetCfgRW(() => cc.Speed, new PgmPortControlSNMP(PortIndex, 15, typeof(PortSpeedStatus)));
            }
            else base.SetConfigRW(c);
        }
    }
}
