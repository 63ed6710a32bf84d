using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Board s teplotami:
    ///     Board
    ///     Chip
    ///     Usemi1
    /// Ventilatory:
    ///     Chip
    /// 
    /// FMC4.01 a s PoE jednotka RS632
    /// </summary>
    public class TemperatureBoardStatusV03Usemi1OnlyChipFan : TemperatureBoardStatusV03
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
            // Order 50 places Usemi1 after Chip at 30 and before the chip fan at 80.
            get { return (decimal)ReadProperty(() => this.Usemi1); }
            set { WriteProperty(() => this.Usemi1, value); }
        }
    }
}
