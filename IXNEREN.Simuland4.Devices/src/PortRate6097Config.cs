/*
 * Rate settings for 6097 ports, with an ingress switch and a limit declared as 0 to 1000000.
 * Because the type derives from PortRateBaseConfig, neither RateIn nor RateOut in PortAllGroup
 * matches it.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortRate6097Config : PortRateBaseConfig
    {
        public bool IngressEnabled1
        {
            get => (bool)ReadProperty(() => IngressEnabled1);
            set => WriteProperty(() => IngressEnabled1, value);
        }

        [ValueMinValue(0)]
        [ValueMaxValue(1000000)]
        public int IngressLimit1
        {
            get => (int)ReadProperty(() => IngressLimit1);
            set => WriteProperty(() => IngressLimit1, value);
        }
    }
}
