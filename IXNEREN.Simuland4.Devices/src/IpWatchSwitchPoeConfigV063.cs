/*
 * Overrides RestartPoeTimeout from IpWatchSwitchPoeConfigV055 to declare the range 3 to 120, with
 * display order 40.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class IpWatchSwitchPoeConfigV063 : IpWatchSwitchPoeConfigV055
    {
        [ValueMinValue(3)]
        [ValueMaxValue(120)]
        [Order(40)]
        public override int RestartPoeTimeout
        {
            get => (int)ReadProperty(() => RestartPoeTimeout);
            set => WriteProperty(() => RestartPoeTimeout, value);
        }
    }
}
