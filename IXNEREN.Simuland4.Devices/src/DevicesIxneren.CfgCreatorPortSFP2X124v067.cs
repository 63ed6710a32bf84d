/*
 * Builds on v065 by setting UsePgmPortVlanUni and replacing the rate objects with the 10G types.
 * Their RateLimit and Limit properties are bound to ingress and egress rate sources for
 * PgmPortIndex. Other types go up the chain.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPortSFP2X124v067 : CfgCreatorPortSFP2X124v065
    {
        public CfgCreatorPortSFP2X124v067(int idx, int[] remap) : base(idx, remap)
        {
            // The flag is set in the constructor body, so it takes this value only after every
            // base constructor has finished.
            UsePgmPortVlanUni = true;
        }
        protected override PortRateInBaseConfig NewRateIn()
        {
            return new PortRateIn6393X10GConfig();
        }

        protected override PortRateOutBaseConfig NewRateOut()
        {
            return new PortRateOut6393X10GConfigV01();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortRateIn6393X10GConfig)))
            {
                var cc = (PortRateIn6393X10GConfig)c;
                // RateLimit gets index 0 and Limit gets index 1, matching the egress branch below.
                SetCfgRW(() => cc.RateLimit, new PgmRateUniIngress(PgmPortIndex, 0));
                SetCfgRW(() => cc.Limit, new PgmRateUniIngress(PgmPortIndex, 1));
            }
            else if (c.GetType().Equals(typeof(PortRateOut6393X10GConfigV01)))
            {
                var cc = (PortRateOut6393X10GConfigV01)c;
                SetCfgRW(() => cc.RateLimit, new PgmRateUniEgress(PgmPortIndex, 0));
                SetCfgRW(() => cc.Limit, new PgmRateUniEgress(PgmPortIndex, 1));
            }
            else
                base.SetConfigRW(c);
        }
    }
}
