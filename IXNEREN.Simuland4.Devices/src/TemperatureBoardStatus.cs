/*
 * Holds the board temperature as one decimal with ValueDecimalPoint(1), a declared range of -100
 * to 100 and Order 10. Every board temperature subclass builds on it.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class TemperatureBoardStatus : TemperatureBaseStatus
    {
        /// <summary>
        /// Teplota desky
        /// </summary>
        [Order(10)]
        [ValueDecimalPoint(1)]
        [ValueMinValue(-100)]
        [ValueMaxValue(100)]
        public decimal Board
        {
            get { return (decimal)ReadProperty(() => this.Board); }
            set { WriteProperty(() => this.Board, value); }
        }
    }
}
