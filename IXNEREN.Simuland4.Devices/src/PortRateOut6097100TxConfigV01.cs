/*
 * Overrides the inherited egress limit to declare a maximum of 100000 instead of 1000000, keeping
 * order 10.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortRateOut6097100TxConfigV01 : PortRateOut6097ConfigV01
    {
        [Order(10)]
        [ValueMinValue(0)]
        [ValueMaxValue(100000)]
        public override int Limit
        {
            get => (int)ReadProperty(() => Limit);
            set => WriteProperty(() => Limit, value);
        }
    }
}
