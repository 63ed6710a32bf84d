/*
 * Moves the 6393 1000T port creator onto newer control and status types. NewControl and NewStatus
 * return the V3 jumbo control and the V064 status, and SetConfigRW binds those two. Every other
 * type, including the rate-in and rate-out configs, passes through the v063 class down to
 * CfgCreatorPort1000T6393. Because the checks are on exact types, objects of the older
 * PortStatus1000T or V2 control types still get the parent's bindings if they arrive here.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort1000T6393v064 : CfgCreatorPort1000T6393v063
    {
        public CfgCreatorPort1000T6393v064(int idx, int[] remap):
            base(idx, remap)
        {
        }

        protected override PortControlBaseConfig NewControl()
        {
            return new PortControl1000TJumboConfigV3();
        }

        protected override PortBaseStatus NewStatus()
        {
            return new PortStatus1000TV064();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (!c.GetType().Equals(typeof(PortControl1000TJumboConfigV3))
                && !c.GetType().Equals(typeof(PortStatus1000TV064)))
            {
                base.SetConfigRW(c);
                return;
            }

            if (c.GetType().Equals(typeof(PortControl1000TJumboConfigV3)))
            {
                PortControl1000TJumboConfigV3 cc = (PortControl1000TJumboConfigV3)c;
                SetCfgRW.Invoke(() => cc.Mdi, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 11));
                SetCfgRW.Invoke(() => cc.PowerDown, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 2));
                SetCfgRW.Invoke(() => cc.AutoNeg, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 9));
                SetCfgRW.Invoke(() => cc.ForcedSpeed, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 10, typeof(IXNEREN.Simuland4.Devices.PortSpeed1000T)));
                SetCfgRW.Invoke(() => cc.Advertise1000Fdx, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 3));
                // Unlike the parent's V2 jumbo branch, no Advertise1000Hdx binding is set, so
                // number 4 is not used in this branch.
                SetCfgRW.Invoke(() => cc.Advertise100Fdx, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 5));
                SetCfgRW.Invoke(() => cc.Advertise100Hdx, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 6));
                SetCfgRW.Invoke(() => cc.Advertise10Fdx, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 7));
                SetCfgRW.Invoke(() => cc.Advertise10Hdx, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 8));
                SetCfgRW.Invoke(() => cc.Jumbo, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 41));
            }
            else if (c.GetType().Equals(typeof(PortStatus1000TV064)))
            {
                PortStatus1000TV064 cc = (PortStatus1000TV064)c;
                // Caching is turned off first, as the parent does for PortStatus1000T.
                cc.SetReadCache(false);
                SetCfgRW.Invoke(() => cc.Link, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 12));
                SetCfgRW.Invoke(() => cc.AnDone, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 14));
                // MdiMdiX reuses number 13 from the parent's Mdi binding but adds
                // typeof(PortMDIStatus); Speed moves from 10 to 15 and uses
                // typeof(PortSpeedStatus).
                SetCfgRW.Invoke(() => cc.MdiMdiX, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 13, typeof(IXNEREN.Simuland4.Devices.PortMDIStatus)));
                SetCfgRW.Invoke(() => cc.Speed, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 15, typeof(IXNEREN.Simuland4.Devices.PortSpeedStatus)));
            }
        }
    }
}
