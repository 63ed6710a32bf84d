/*
 * Adds Usemi2 at Order 51 after the inherited Usemi1 at 50, so the class holds the Board, Chip,
 * Usemi1 and Usemi2 temperatures.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class TemperatureBoardStatusV02Usemi2 : TemperatureBoardStatusV02Usemi1
    {
        /// <summary>
        /// Uprava
        /// </summary>
        [Order(51)]
        [ValueDecimalPoint(1)]
        [ValueMinValue(-100)]
        [ValueMaxValue(200)]
        public decimal Usemi2
        {
            get { return (decimal)ReadProperty(() => this.Usemi2); }
            set { WriteProperty(() => this.Usemi2, value); }
        }
    }
}
