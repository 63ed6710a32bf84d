/*
 * Adds two ranged integers to EthernetMiniLan485V31Config, Pid from 0 to 7 and Vid from 0 to 4095,
 * and Order values 44 and 45 place them after RxBusAddr's 40 and before TxBusAddr1's 50.
 */
namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;

    public class EthernetMiniLan485V37Config : EthernetMiniLan485V31Config
    {
        [ValueMinValue(0), ValueMaxValue(7)]
        [Order(44)]
        public int Pid
        {
            get => (int)ReadProperty(() => Pid);
            set => WriteProperty(() => Pid, value);
        }

        [ValueMinValue(0), ValueMaxValue(4095)]
        [Order(45)]
        public int Vid
        {
            get => (int)ReadProperty(() => Vid);
            set => WriteProperty(() => Vid, value);
        }
    }
}
