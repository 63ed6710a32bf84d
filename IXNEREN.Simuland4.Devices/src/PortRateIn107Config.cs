/*
 * Ingress limit for 107 ports, declared as 0 to 1000000 with an increment attribute of 102.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortRateIn107Config : PortRateInBaseConfig
    {
        [ValueMinValue(0)]
        [ValueIncValue(102)]
        [ValueMaxValue(1000000)]
        public int Limit
        {
            get => (int)ReadProperty(() => Limit);
            set => WriteProperty(() => Limit, value);
        }
    }
}
