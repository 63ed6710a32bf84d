/*
 * Overrides the inherited ingress limit to declare a maximum of 100000 instead of 1000000.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortRateIn6097100TxConfig : PortRateIn6097Config
    {
        [ValueMinValue(0)]
        [ValueMaxValue(100000)]
        public override int Limit
        {
            get => (int)ReadProperty(() => Limit);
            set => WriteProperty(() => Limit, value);
        }
    }
}
