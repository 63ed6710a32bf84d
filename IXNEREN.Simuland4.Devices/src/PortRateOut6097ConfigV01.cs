/*
 * Abstract base that adds, at order 20, a RateLimit flag whose migration attribute names Limit as
 * its source with a nonzero condition.
 */
namespace IXNEREN.Simuland4.Devices
{
    public abstract class PortRateOut6097ConfigV01 : PortRateOut6097Config, IPortRateOutBaseConfigV01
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
