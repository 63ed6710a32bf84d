/*
 * Adds the Usemi2 temperature at Order 51 and its fan state at Order 100 on top of the V03 Usemi1
 * class. TemperatureBoardStatusV03PoE1Temp2Fans also declares a Usemi2FanState at Order 100, but
 * without this temperature.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class TemperatureBoardStatusV03Usemi2 : TemperatureBoardStatusV03Usemi1
    {
        [Order(51), ValueDecimalPoint(1)]
        [ValueMinValue(-100), ValueMaxValue(200)]
        public decimal Usemi2
        {
            get { return (decimal)ReadProperty(() => this.Usemi2); }
            set { WriteProperty(() => this.Usemi2, value); }
        }

        /// <summary>
        /// Stav ventilatoru Usemi2
        /// </summary>
        [Order(100)]
        public FanState Usemi2FanState
        {
            get { return (FanState)ReadProperty(() => this.Usemi2FanState); }
            set { WriteProperty(() => this.Usemi2FanState, value); }
        }
    }
}
