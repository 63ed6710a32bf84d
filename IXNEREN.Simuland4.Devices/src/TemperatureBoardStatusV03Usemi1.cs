/*
 * Adds the Usemi1 fan state at Order 90 on top of the chip-fan class, which already carries the
 * Usemi1 temperature.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class TemperatureBoardStatusV03Usemi1 : TemperatureBoardStatusV03Usemi1OnlyChipFan
    {
        /// <summary>
        /// Stav ventilatoru
        /// Usemi
        /// </summary>
        [Order(90)]
        public FanState Usemi1FanState
        {
            get { return (FanState)ReadProperty(() => this.Usemi1FanState); }
            set { WriteProperty(() => this.Usemi1FanState, value); }
        }
    }
}
