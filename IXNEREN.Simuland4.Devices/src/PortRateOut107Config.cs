/*
 * Egress limit for 107 ports, declared as 0 to 1000000 with an increment attribute of 275.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortRateOut107Config : PortRateOutBaseConfig
    {
        [ValueMinValue(0)]
        [ValueIncValue(275)]
        [ValueMaxValue(1000000)]
        public int Limit
        {
            get => (int)ReadProperty(() => Limit);
            set => WriteProperty(() => Limit, value);
        }
    }
}
