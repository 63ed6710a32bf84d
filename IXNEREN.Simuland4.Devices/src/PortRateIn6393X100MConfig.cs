/*
 * Ingress limit for 6393X 100M ports, declared as 0 to 100000 with a step attribute of 250, plus a
 * separate RateLimit flag.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortRateIn6393X100MConfig : PortRateInBaseConfig
    {
        [ValueMinValue(0)]
        [ValueStep(250)]
        [ValueMaxValue(100000)]
        public int Limit
        {
            get => (int)ReadProperty(() => Limit);
            set => WriteProperty(() => Limit, value);
        }

        public bool RateLimit
        {
            get => (bool)ReadProperty(() => RateLimit);
            set => WriteProperty(() => RateLimit, value);
        }
    }
}
