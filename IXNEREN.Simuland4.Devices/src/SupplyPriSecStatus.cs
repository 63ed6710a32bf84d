/*
 * Holds minimum, maximum and average values for a primary and a secondary supply, six decimals in
 * all. Each is stored through ReadProperty/WriteProperty under a lambda naming the property and
 * marked ValueDecimalPoint(1). The class does not relate the values to one another: PrimaryMin at
 * or below PrimaryAvg and PrimaryMax holds only if the writer keeps it so. The same applies to the
 * secondary triple.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class SupplyPriSecStatus : SupplyBaseStatus
    {
        /// <summary>
        /// Primary minimal value
        /// </summary>
        [ValueDecimalPoint(1)]
        public decimal PrimaryMin
        {
            get { return (decimal)ReadProperty(() => this.PrimaryMin); }
            set { WriteProperty(() => this.PrimaryMin, value); }
        }

        /// <summary>
        /// Primary maximal value
        /// </summary>
        [ValueDecimalPoint(1)]
        public decimal PrimaryMax
        {
            get { return (decimal)ReadProperty(() => this.PrimaryMax); }
            set { WriteProperty(() => this.PrimaryMax, value); }
        }

        /// <summary>
        /// Primary average value
        /// </summary>
        [ValueDecimalPoint(1)]
        public decimal PrimaryAvg
        {
            // The average is stored as written, not derived from PrimaryMin and PrimaryMax; for
            // example, a minimum of 228.0 and a maximum of 232.0 need not come with 230.0 here.
            get { return (decimal)ReadProperty(() => this.PrimaryAvg); }
            set { WriteProperty(() => this.PrimaryAvg, value); }
        }

        /// <summary>
        /// Secondary minimal value
        /// </summary>
        [ValueDecimalPoint(1)]
        public decimal SecondaryMin
        {
            get { return (decimal)ReadProperty(() => this.SecondaryMin); }
            set { WriteProperty(() => this.SecondaryMin, value); }
        }

        /// <summary>
        /// Secondary maximal value
        /// </summary>
        [ValueDecimalPoint(1)]
        public decimal SecondaryMax
        {
            get { return (decimal)ReadProperty(() => this.SecondaryMax); }
            set { WriteProperty(() => this.SecondaryMax, value); }
        }

        /// <summary>
        /// Secondary average value
        /// </summary>
        [ValueDecimalPoint(1)]
        public decimal SecondaryAvg
        {
            // Like PrimaryAvg, this is independent of SecondaryMin and SecondaryMax.
            get { return (decimal)ReadProperty(() => this.SecondaryAvg); }
            set { WriteProperty(() => this.SecondaryAvg, value); }
        }
    }
}
