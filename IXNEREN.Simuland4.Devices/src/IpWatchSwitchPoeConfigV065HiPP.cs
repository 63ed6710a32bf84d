/*
 * Overrides RestartPoeTimeout from IpWatchSwitchPoeConfigV055 with a minimum of 5 instead of 3, a
 * maximum of 120, and order 40.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class IpWatchSwitchPoeConfigV065HiPP : IpWatchSwitchPoeConfigV055
    {
        [ValueMinValue(5)]
        [ValueMaxValue(120)]
        [Order(40)]
        public override int RestartPoeTimeout
        {
            get => (int)ReadProperty(() => RestartPoeTimeout);
            set => WriteProperty(() => RestartPoeTimeout, value);
        }
    }
}
