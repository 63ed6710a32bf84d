/*
 * Egress limit for 6393X 1G ports, declared as 0 to 1000000, with steps of 64 below 1000, 1000 up
 * to 100000, and 10000 above that.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortRateOut6393X1GConfig : PortRateOutBaseConfig
    {
        [Order(10)]
        [ValueMinValue(0)]
        [ValueStep(64, 0, 1000)]
        [ValueStep(1000, 1000, 100000)]
        [ValueStep(10000, 100000, 1000000)]
        [ValueMaxValue(1000000)]
        public int Limit
        {
            get => (int)ReadProperty(() => Limit);
            set => WriteProperty(() => Limit, value);
        }
    }
}
