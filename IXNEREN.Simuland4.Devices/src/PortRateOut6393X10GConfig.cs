/*
 * Egress limit for 6393X 10G ports, declared as 0 to 10000000.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortRateOut6393X10GConfig : PortRateOutBaseConfig
    {
        [Order(10)]
        [ValueMinValue(0)]
        [ValueStep(64, 0, 1000)]
        [ValueStep(1000, 1000, 100000)]
        [ValueStep(10000, 100000, 1000000)]
        [ValueStep(100000, 1000000, 10000000)]
        [ValueMaxValue(10000000)]
        public int Limit
        {
            get => (int)ReadProperty(() => Limit);
            set => WriteProperty(() => Limit, value);
        }
    }
}
