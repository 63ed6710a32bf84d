/*
 * Egress limit for 6393X 100M ports up to 100000, with a RateLimit flag whose migration attribute
 * names Limit as its source under a nonzero condition.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortRateOut6393X100MConfigV01 : PortRateOutBaseConfig, IPortRateOutBaseConfigV01
    {
        [Order(10)]
        [ValueMinValue(0)]
        [ValueStep(64, 0, 1000)]
        [ValueStep(1000, 1000, 100000)]
        [ValueMaxValue(100000)]
        public int Limit
        {
            get => (int)ReadProperty(() => Limit);
            set => WriteProperty(() => Limit, value);
        }

        [Order(20)]
        [MigrationDeriveFlag(nameof(Limit), DerivedFlagCondition.SourceValueNonZero)]
        public bool RateLimit
        {
            get => (bool)ReadProperty(() => RateLimit);
            set => WriteProperty(() => RateLimit, value);
        }
    }
}
