/*
 * Adds the Usemi3 temperature at Order 52 and its fan state at Order 110. This ends the V03 chain
 * with five temperatures, Board, Chip and Usemi1 to Usemi3, and four fan states, Chip and Usemi1
 * to Usemi3.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class TemperatureBoardStatusV03Usemi3 : TemperatureBoardStatusV03Usemi2
    {
        [Order(52), ValueDecimalPoint(1)]
        [ValueMinValue(-100), ValueMaxValue(200)]
        public decimal Usemi3
        {
            get { return (decimal)ReadProperty(() => this.Usemi3); }
            set { WriteProperty(() => this.Usemi3, value); }
        }

        /// <summary>
        /// Stav ventilatoru usemi3 (vlastne PWR)
        /// </summary>
        [Order(110)]
        public FanState Usemi3FanState
        {
            get { return (FanState)ReadProperty(() => this.Usemi3FanState); }
            set { WriteProperty(() => this.Usemi3FanState, value); }
        }
    }
}
