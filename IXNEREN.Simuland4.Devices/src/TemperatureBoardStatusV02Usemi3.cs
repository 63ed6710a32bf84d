/*
 * Adds Usemi3 at Order 52, ending the V02 chain with five temperatures, Board, Chip and Usemi1 to
 * Usemi3, and no fan states.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class TemperatureBoardStatusV02Usemi3 : TemperatureBoardStatusV02Usemi2
    {
        /// <summary>
        /// Uprava
        /// </summary>
        [Order(52)]
        [ValueDecimalPoint(1)]
        [ValueMinValue(-100)]
        [ValueMaxValue(200)]
        public decimal Usemi3
        {
            get { return (decimal)ReadProperty(() => this.Usemi3); }
            set { WriteProperty(() => this.Usemi3, value); }
        }
    }
}
