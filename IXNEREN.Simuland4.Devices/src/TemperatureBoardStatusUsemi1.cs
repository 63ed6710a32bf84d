/*
 * Adds Usemi1 at Order 50 to the board temperature, with one decimal place and a declared range of
 * -100 to 200, twice Board's upper bound.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class TemperatureBoardStatusUsemi1 : TemperatureBoardStatus
    {
        /// <summary>
        /// Uprava
        /// </summary>
        [Order(50)]
        [ValueDecimalPoint(1)]
        [ValueMinValue(-100)]
        [ValueMaxValue(200)]
        public decimal Usemi1
        {
            get { return (decimal)ReadProperty(() => this.Usemi1); }
            set { WriteProperty(() => this.Usemi1, value); }
        }
    }
}
