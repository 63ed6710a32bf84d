/*
 * Extends the v065 100Tx creator with 100Tx rate-limit objects and their bindings. It also turns
 * on UsePgmPortVlanUni, so the inherited NewVlan yields PortVlan6097V03Config. SetConfigRW matches
 * the exact runtime type of the two rate objects and hands every other type to the base.
 */
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Cfg creator for device port 100Tx Gaius v067
    /// </summary>
    public class CfgCreatorPort100Tx2X124v067 : CfgCreatorPort100Tx2X124v065
    {
        public CfgCreatorPort100Tx2X124v067(int idx, int[] remap, bool hasPoE) 
            : base(idx, remap, hasPoE)
        {
            UsePgmPortVlanUni = true;
        }

        protected override PortRateInBaseConfig NewRateIn() { return new PortRateIn6097100TxConfig(); }
        protected override PortRateOutBaseConfig NewRateOut() { return new PortRateOut6097100TxConfigV01(); }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortRateIn6097100TxConfig)))
            {
                PortRateIn6097100TxConfig cc = (PortRateIn6097100TxConfig)c;
                // Indices 0 and 1 on PgmPortIndex select RateLimit and Limit, the same layout the
                // egress branch uses.
                SetCfgRW(() => cc.RateLimit, new PgmRateUniIngress(PgmPortIndex, 0));
                SetCfgRW(() => cc.Limit, new PgmRateUniIngress(PgmPortIndex, 1));
            }
            else if (c.GetType().Equals(typeof(PortRateOut6097100TxConfigV01)))
            {
                PortRateOut6097100TxConfigV01 cc = (PortRateOut6097100TxConfigV01)c;
                SetCfgRW(()=> cc.RateLimit, new PgmRateUniEgress(PgmPortIndex, 0));
                SetCfgRW(() => cc.Limit, new PgmRateUniEgress(PgmPortIndex, 1));
            }

            else base.SetConfigRW(c);
        }
    }
}
