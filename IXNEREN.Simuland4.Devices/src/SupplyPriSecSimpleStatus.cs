/*
 * Holds one primary and one secondary supply value as decimals, each stored through
 * ReadProperty/WriteProperty and marked ValueDecimalPoint(1). Neither carries an Order attribute,
 * unlike the three-channel supply classes.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class SupplyPriSecSimpleStatus : SupplyBaseStatus
    {
        /// <summary>
        /// Primary value
        /// </summary>
        [ValueDecimalPoint(1)]
        public decimal Primary
        {
            get { return (decimal)ReadProperty(() => this.Primary); }
            set { WriteProperty(() => this.Primary, value); }
        }

        /// <summary>
        /// Secondary value
        /// </summary>
        [ValueDecimalPoint(1)]
        public decimal Secondary
        {
            get { return (decimal)ReadProperty(() => this.Secondary); }
            set { WriteProperty(() => this.Secondary, value); }
        }
    }
}
