/*
 * Ingress limit and on/off flag for 6097 ports. Limit is virtual so subclasses can redeclare its
 * range attributes while keeping the same stored value.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortRateIn6097Config : PortRateInBaseConfig
    {
        [ValueMinValue(0)]
        [ValueMaxValue(1000000)]
        public virtual int Limit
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
