/*
 * Holds three supply voltages, primary, secondary and tertiary, as decimals stored through
 * ReadProperty/WriteProperty under lambdas naming each property. Each is marked
 * ValueDecimalPoint(1). Their Order values 11, 21 and 31 leave room below each one, which the V71
 * subclass fills with its currents at 10, 20 and 30.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class SupplyCurrent3ChStatus : SupplyBaseStatus
    {
        /// <summary>
        /// Primary voltage
        /// </summary>
        [Order(11)]
        [ValueDecimalPoint(1)]
        public decimal PrimaryVoltage
        {
            get { return (decimal)ReadProperty(() => this.PrimaryVoltage); }
            set { WriteProperty(() => this.PrimaryVoltage, value); }
        }

        /// <summary>
        /// Secondary voltage
        /// </summary>
        [Order(21)]
        [ValueDecimalPoint(1)]
        public decimal SecondaryVoltage
        {
            get { return (decimal)ReadProperty(() => this.SecondaryVoltage); }
            set { WriteProperty(() => this.SecondaryVoltage, value); }
        }

        /// <summary>
        /// Tertiary voltage
        /// </summary>
        [Order(31)]
        [ValueDecimalPoint(1)]
        public decimal TertiaryVoltage
        {
            get { return (decimal)ReadProperty(() => this.TertiaryVoltage); }
            set { WriteProperty(() => this.TertiaryVoltage, value); }
        }
    }
}
