/*
 * Redeclares the inherited egress limit with the same order 10 and the same 0 to 1000000 bounds as
 * its base.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortRateOut60971000TxConfigV01 : PortRateOut6097ConfigV01
    {
        [Order(10)]
        [ValueMinValue(0)]
        [ValueMaxValue(1000000)]
        public override int Limit
        {
            get => (int)ReadProperty(() => Limit);
            set => WriteProperty(() => Limit, value);
        }
    }
}
