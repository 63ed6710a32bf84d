/*
 * Egress limit for 6097 ports, declared as 0 to 1000000 at order 10. It is virtual so subclasses
 * can redeclare its bounds.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortRateOut6097Config : PortRateOutBaseConfig
    {
        [Order(10)]
        [ValueMinValue(0)]
        [ValueMaxValue(1000000)]
        public virtual int Limit
        {
            get => (int)ReadProperty(() => Limit);
            set => WriteProperty(() => Limit, value);
        }
    }
}
