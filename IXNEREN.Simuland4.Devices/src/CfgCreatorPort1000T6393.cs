/*
 * Supplies the config objects for a 1000T port in the 6393 family and binds each of their
 * properties to a device-access object. The New* factory overrides choose which concrete status,
 * control, rate-in and rate-out types are built. SetConfigRW takes such an object and attaches one
 * binding per property through SetCfgRW, keyed on PortIndex and a number. Types this class does
 * not recognise go to CfgCreatorPort6393. The subclasses below override SetConfigRW the same way,
 * so dispatch runs from the most derived class down to this one and then to the base.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Abstract, so only a subclass such as the v063 variant can be created; idx and remap are
    /// passed to the base unchanged.
    /// </summary>
    public abstract class CfgCreatorPort1000T6393 : CfgCreatorPort6393
    {
        public CfgCreatorPort1000T6393(int idx, int[] remap):
            base(idx, remap)
        {
        }

        /// <summary>
        /// Each factory's type must also be listed in SetConfigRW, or objects of that type are
        /// handed to the base class instead of getting the bindings below.
        /// </summary>
        protected override PortBaseStatus NewStatus()
        {
            return new PortStatus1000T();
        }

        protected override PortControlBaseConfig NewControl()
        {
            return new PortControl1000TJumboConfigV2();
        }

        protected override PortRateInBaseConfig NewRateIn()
        {
            return new PortRateIn6393X1GConfig();
        }

        protected override PortRateOutBaseConfig NewRateOut()
        {
            return new PortRateOut6393X1GConfig();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Matching is on the exact runtime type, not on assignability, so an object of a class
            // derived from one of these five is not caught here and goes to base.SetConfigRW.
            if (!c.GetType().Equals(typeof(PortStatus1000T))
                && !c.GetType().Equals(typeof(PortControl1000TConfigV2))
                && !c.GetType().Equals(typeof(PortControl1000TJumboConfigV2))
                && !c.GetType().Equals(typeof(PortRateIn6393X1GConfig))
                && !c.GetType().Equals(typeof(PortRateOut6393X1GConfig)))
            {
                base.SetConfigRW(c);
                return;
            }

            if (c.GetType().Equals(typeof(PortStatus1000T)))
            {
                PortStatus1000T cc = (PortStatus1000T)c;
                // Read caching is switched off on the status object before any of its properties
                // are bound.
                cc.SetReadCache(false);
                SetCfgRW.Invoke(() => cc.Link, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 12));
                SetCfgRW.Invoke(() => cc.AnDone, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 14));
                SetCfgRW.Invoke(() => cc.Mdi, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 13));
                // Speed's binding also carries typeof(PortSpeed1000T), unlike the three bindings
                // above, which pass only PortIndex and a number.
                SetCfgRW.Invoke(() => cc.Speed, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 10, typeof(IXNEREN.Simuland4.Devices.PortSpeed1000T)));
            }
            else if (c.GetType().Equals(typeof(PortControl1000TConfigV2)))
            {
                // The non-jumbo control type is handled here even though NewControl returns the
                // jumbo one; its bindings are the jumbo branch's bindings without Jumbo.
                PortControl1000TConfigV2 cc = (PortControl1000TConfigV2)c;
                SetCfgRW.Invoke(() => cc.Mdi, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 11));
                SetCfgRW.Invoke(() => cc.PowerDown, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 2));
                SetCfgRW.Invoke(() => cc.AutoNeg, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 9));
                SetCfgRW.Invoke(() => cc.ForcedSpeed, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 10, typeof(IXNEREN.Simuland4.Devices.PortSpeed1000T)));
                SetCfgRW.Invoke(() => cc.Advertise1000Fdx, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 3));
                SetCfgRW.Invoke(() => cc.Advertise1000Hdx, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 4));
                SetCfgRW.Invoke(() => cc.Advertise100Fdx, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 5));
                SetCfgRW.Invoke(() => cc.Advertise100Hdx, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 6));
                SetCfgRW.Invoke(() => cc.Advertise10Fdx, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 7));
                SetCfgRW.Invoke(() => cc.Advertise10Hdx, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 8));
            }
            else if (c.GetType().Equals(typeof(PortControl1000TJumboConfigV2)))
            {
                PortControl1000TJumboConfigV2 cc = (PortControl1000TJumboConfigV2)c;
                SetCfgRW.Invoke(() => cc.Mdi, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 11));
                SetCfgRW.Invoke(() => cc.PowerDown, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 2));
                SetCfgRW.Invoke(() => cc.AutoNeg, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 9));
                SetCfgRW.Invoke(() => cc.ForcedSpeed, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 10, typeof(IXNEREN.Simuland4.Devices.PortSpeed1000T)));
                SetCfgRW.Invoke(() => cc.Advertise1000Fdx, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 3));
                SetCfgRW.Invoke(() => cc.Advertise1000Hdx, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 4));
                SetCfgRW.Invoke(() => cc.Advertise100Fdx, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 5));
                SetCfgRW.Invoke(() => cc.Advertise100Hdx, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 6));
                SetCfgRW.Invoke(() => cc.Advertise10Fdx, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 7));
                SetCfgRW.Invoke(() => cc.Advertise10Hdx, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 8));
                // Jumbo is the only property this branch binds beyond the V2 set.
                SetCfgRW.Invoke(() => cc.Jumbo, new IXNEREN.Simuland4.Devices.PgmPortControlSNMP(PortIndex, 41));
            }
            else if (c.GetType().Equals(typeof(PortRateIn6393X1GConfig)))
            {
                PortRateIn6393X1GConfig cc = (PortRateIn6393X1GConfig)c;
                SetCfgRW.Invoke(() => cc.Limit, new IXNEREN.Simuland4.Devices.PgmRateIn6393X(PortIndex, 0));
                SetCfgRW.Invoke(() => cc.RateLimit, new IXNEREN.Simuland4.Devices.PgmRateIn6393X(PortIndex, 1));
            }
            else if (c.GetType().Equals(typeof(PortRateOut6393X1GConfig)))
            {
                PortRateOut6393X1GConfig cc = (PortRateOut6393X1GConfig)c;
                // The egress binding takes GetPortOffset(PortIndex) rather than PortIndex itself,
                // and only Limit is bound.
                SetCfgRW.Invoke(() => cc.Limit, new IXNEREN.Simuland4.Devices.PgmRateOut6393X(GetPortOffset(PortIndex), 1));
            }
        }
    }
}
