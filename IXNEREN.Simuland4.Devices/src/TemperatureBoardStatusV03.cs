/*
 * Adds a Chip temperature at Order 30 and the chip fan's FanState at Order 80 to the board
 * temperature. In this chain, fan states sit at Order 80 and above, after every temperature, ten
 * apart: 80, 90, 100 and 110 in the subclasses.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class TemperatureBoardStatusV03 : TemperatureBoardStatus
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

        /// <summary>
        /// Stav ventilatoru Chip
        /// </summary>
        [Order(80)]
        public FanState ChipFanState
        {
            get { return (FanState)ReadProperty(() => this.ChipFanState); }
            set { WriteProperty(() => this.ChipFanState, value); }
        }
    }
}
