/*
 * Adds to the 10G egress limit a RateLimit flag whose migration attribute names Limit as its
 * source under a nonzero condition.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortRateOut6393X10GConfigV01 : PortRateOut6393X10GConfig, IPortRateOutBaseConfigV01
    {
        [Order(20)]
        [MigrationDeriveFlag(nameof(Limit), DerivedFlagCondition.SourceValueNonZero)]
        public bool RateLimit
        {
            get => (bool)ReadProperty(() => RateLimit);
            set => WriteProperty(() => RateLimit, value);
        }
    }
}
