/*
 * Extends the three-channel voltage status with the current of each channel and a total
 * consumption value, all decimals marked ValueDecimalPoint(1) and stored through
 * ReadProperty/WriteProperty. The currents take Order 10, 20 and 30, one below the inherited
 * voltages at 11, 21 and 31, so in ascending Order each current comes just before its own voltage.
 * PowerConsumptionTotal at Order 100 follows all six.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class SupplyCurrent3ChStatusV71 : SupplyCurrent3ChStatus
    {
        /// <summary>
        /// Primary current
        /// </summary>
        [Order(10)]
        [ValueDecimalPoint(1)]
        public decimal PrimaryCurrent
        {
            get { return (decimal)ReadProperty(() => this.PrimaryCurrent); }
            set { WriteProperty(() => this.PrimaryCurrent, value); }
        }

        /// <summary>
        /// Secondary current
        /// </summary>
        [Order(20)]
        [ValueDecimalPoint(1)]
        public decimal SecondaryCurrent
        {
            get { return (decimal)ReadProperty(() => this.SecondaryCurrent); }
            set { WriteProperty(() => this.SecondaryCurrent, value); }
        }

        /// <summary>
        /// Tertiary current
        /// </summary>
        [Order(30)]
        [ValueDecimalPoint(1)]
        public decimal TertiaryCurrent
        {
            get { return (decimal)ReadProperty(() => this.TertiaryCurrent); }
            set { WriteProperty(() => this.TertiaryCurrent, value); }
        }

        /// <summary>
        /// Celkova spotreba
        /// </summary>
        [Order(100)]
        [ValueDecimalPoint(1)]
        public decimal PowerConsumptionTotal
        {
            // The total is stored as written; nothing here computes it from the currents or
            // voltages.
            get { return (decimal)ReadProperty(() => this.PowerConsumptionTotal); }
            set { WriteProperty(() => this.PowerConsumptionTotal, value); }
        }
    }
}
