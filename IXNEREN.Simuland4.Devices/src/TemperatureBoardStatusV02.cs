/*
 * Adds a Chip temperature at Order 30, between Board at 10 and any Usemi values at 50 and up, with
 * a declared range of -100 to 200.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class TemperatureBoardStatusV02 : TemperatureBoardStatus
    {
        /// <summary>
        /// Chip
        /// </summary>
        [Order(30)]
        [ValueDecimalPoint(1)]
        [ValueMinValue(-100)]
        [ValueMaxValue(200)]
        public decimal Chip
        {
            get { return (decimal)ReadProperty(() => this.Chip); }
            set { WriteProperty(() => this.Chip, value); }
        }
    }
}
