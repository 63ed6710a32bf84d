/*
 * Adds Usemi2 at Order 51 on top of Usemi1, so the class holds Board, Usemi1 and Usemi2, with the
 * two extras at consecutive Orders.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class TemperatureBoardStatusUsemi2 : TemperatureBoardStatusUsemi1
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
