/*
 * Adds Usemi1 at Order 50 to the V02 board, giving Board, Chip and Usemi1. It declares the same
 * attributes as TemperatureBoardStatusUsemi1 on a separate branch.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class TemperatureBoardStatusV02Usemi1 : TemperatureBoardStatusV02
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
