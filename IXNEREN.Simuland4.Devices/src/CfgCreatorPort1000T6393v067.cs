/*
 * Switches the 6393 1000T port's rate limits to PgmRateUniIngress and PgmRateUniEgress bindings
 * keyed on PgmPortIndex, while status and control still go to the v064 class. NewRateIn returns
 * the same type as the parent does. The parent's PgmRateIn6393X bindings are replaced only because
 * this class's SetConfigRW check runs first.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort1000T6393v067 : CfgCreatorPort1000T6393v064
    {
        public CfgCreatorPort1000T6393v067(int idx, int[] remap):
            base(idx, remap)
        {
        }

        protected override PortRateInBaseConfig NewRateIn()
        {
            return new PortRateIn6393X1GConfig();
        }

        protected override PortRateOutBaseConfig NewRateOut()
        {
            return new PortRateOut6393X1GConfigV01();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (!c.GetType().Equals(typeof(PortRateIn6393X1GConfig))
                && !c.GetType().Equals(typeof(PortRateOut6393X1GConfigV01)))
            {
                base.SetConfigRW(c);
                return;
            }

            if (c.GetType().Equals(typeof(PortRateIn6393X1GConfig)))
            {
                PortRateIn6393X1GConfig cc = (PortRateIn6393X1GConfig)c;
                // RateLimit takes 0 and Limit takes 1, the reverse of the parent's PgmRateIn6393X
                // pairing; the egress pair below uses the same order.
                SetCfgRW.Invoke(() => cc.RateLimit, new IXNEREN.Simuland4.Devices.PgmRateUniIngress(PgmPortIndex, 0));
                SetCfgRW.Invoke(() => cc.Limit, new IXNEREN.Simuland4.Devices.PgmRateUniIngress(PgmPortIndex, 1));
            }
            else if (c.GetType().Equals(typeof(PortRateOut6393X1GConfigV01)))
            {
                PortRateOut6393X1GConfigV01 cc = (PortRateOut6393X1GConfigV01)c;
                SetCfgRW.Invoke(() => cc.RateLimit, new IXNEREN.Simuland4.Devices.PgmRateUniEgress(PgmPortIndex, 0));
                SetCfgRW.Invoke(() => cc.Limit, new IXNEREN.Simuland4.Devices.PgmRateUniEgress(PgmPortIndex, 1));
            }
        }
    }
}
