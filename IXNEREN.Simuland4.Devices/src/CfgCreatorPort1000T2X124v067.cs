/*
 * Extends the v065 1000T creator with gigabit rate-limit objects, an optional PoE object and the
 * PoE bindings. The constructor flag decides whether NewPoeControl returns PortPoeHiPPConfig.
 * SetConfigRW binds rate-limit properties through PgmPortIndex and PoE properties through
 * PortIndex, and leaves other types to the base. PortPoePowerLimits must be assigned before a
 * PortPoeHiPPConfig is bound, because that branch reads it.
 */
using IXNEREN.Share;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Cfg creator for device port 1000Tx Gaius v067
    /// </summary>
    public class CfgCreatorPort1000T2X124v067 : CfgCreatorPort1000T2X124v065
    {
        private bool HasPoE = false;
        public CfgCreatorPort1000T2X124v067(int idx, int[] remap, bool hasPoE = false) 
            : base(idx, remap)
        {
            // Makes the inherited NewVlan return PortVlan6097V03Config instead of
            // PortVlan6097V02Config.
            UsePgmPortVlanUni = true;
            HasPoE = hasPoE;
        }
        protected override PortRateInBaseConfig NewRateIn() { return new PortRateIn6393X1GConfig(); }
        protected override PortRateOutBaseConfig NewRateOut() { return new PortRateOut6393X1GConfigV01(); }

        protected override PortPoeBaseConfig NewPoeControl()
        {
            // Without PoE, the choice of object is left to the base class.
            if (HasPoE)
            {
                return new PortPoeHiPPConfig();
            }
            return base.NewPoeControl();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortRateIn6393X1GConfig)))
            {
                PortRateIn6393X1GConfig cc = (PortRateIn6393X1GConfig)c;
                // Rate bindings use PgmPortIndex rather than PortIndex, with 0 for RateLimit and 1
                // for Limit; the egress branch below follows the same layout.
                SetCfgRW(() => cc.RateLimit, new PgmRateUniIngress(PgmPortIndex, 0));
                SetCfgRW(() => cc.Limit, new PgmRateUniIngress(PgmPortIndex, 1));
            }
            else if (c.GetType().Equals(typeof(PortRateOut6393X1GConfigV01)))
            {
                PortRateOut6393X1GConfigV01 cc = (PortRateOut6393X1GConfigV01)c;
                SetCfgRW(() => cc.RateLimit, new PgmRateUniEgress(PgmPortIndex, 0));
                SetCfgRW(() => cc.Limit, new PgmRateUniEgress(PgmPortIndex, 1));
            }
            else if (c.GetType().Equals(typeof(PortPoeHiPPConfig)))
            {
                PortPoeHiPPConfig cc = (PortPoeHiPPConfig)c;

                SetCfgRW(() => cc.Enabled, new PgmPortPoeM(PortIndex, 2));
                SetCfgRW(() => cc.IgnoreDiscovery, new PgmPortPoeM(PortIndex, 3));
                SetCfgRW(() => cc.EnabledPoePlus, new PgmPortPoeM(PortIndex, 8));
                SetCfgRW(() => cc.UseDualPD, new PgmPortPoeM(PortIndex, 9));
                // DoRestart takes only the port index, and PoeTotalPowerLimit_F1 below is bound
                // through PgmBasePoeM with no port index at all.
                SetCfgRW(() => cc.DoRestart, new PgmPortPoeMRestart(PortIndex));
                SetCfgRW(() => cc.PoePowerLimit, new PgmPortPoeM(PortIndex, 107));
                SetCfgRW(() => cc.PoeTotalPowerLimit_F1, new PgmBasePoeM(20));

                // A chip-wide limit is bound only when ports sit on more than one chip. For
                // example, ChipIndexPerPort {0,0,1,1} has 2 distinct values, so it gets this
                // port's chip ranges plus TotalPoePowerOnChip. {0,0,0,0} has 1 distinct value, so
                // it gets a null MockVal.
                if (PortPoePowerLimits.ChipIndexPerPort.Distinct().Count() > 1)
                {
                    SetCfgRW(() => cc.PoeChipTotalPowerLimit_F2, new PgmVirtual
                    {
                        MockVal = new object[] { GetPortRangesWithTheSamePoeChip(PortPoePowerLimits, PortIndex), PortPoePowerLimits.TotalPoePowerOnChip }
                    });
                }
                else
                {
                    SetCfgRW(() => cc.PoeChipTotalPowerLimit_F2, new PgmVirtual { MockVal = null });
                }
            }
            else base.SetConfigRW(c);
        }
        public IPoePowerPerPortConfig PortPoePowerLimits { get; set; }
    }
}
