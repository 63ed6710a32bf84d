/*
 * Describes an I/O expander on an Eipi device: an on/off switch, a bus address, input and output
 * counts, two timing values and two inversion flags. Each property reads and writes through
 * ReadProperty and WriteProperty, keyed by the property named in its lambda, and the numeric ones
 * declare their bounds only through attributes.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// I/O expander settings; input and output counts are each 1 to 8.
    /// </summary>
    public class EipiIoExpanderConfig : EipiBaseConfig
    {
        /// <summary>
        /// Enabled does not clear or hide the other values; their setters never look at it, so they
        /// are stored even while it is false.
        /// </summary>
        public bool Enabled
        {
            get { return (bool)ReadProperty(() => this.Enabled); }
            set { WriteProperty(() => this.Enabled, value); }
        }

        /// <summary>
        /// Addresses 1 to 15; 0 is not allowed.
        /// </summary>
        [ValueMinValue(1)]
        [ValueMaxValue(15)]
        public int Address
        {
            get { return (int)ReadProperty(() => this.Address); }
            set { WriteProperty(() => this.Address, value); }
        }

        /// <summary>
        /// With a minimum of 1, these limits never allow an expander with zero inputs; as with
        /// Enabled, the count is kept whatever the other settings are.
        /// </summary>
        [ValueMinValue(1)]
        [ValueMaxValue(8)]
        public int TotalInputs
        {
            get { return (int)ReadProperty(() => this.TotalInputs); }
            set { WriteProperty(() => this.TotalInputs, value); }
        }

        [ValueMinValue(1)]
        [ValueMaxValue(8)]
        public int TotalOutputs
        {
            get { return (int)ReadProperty(() => this.TotalOutputs); }
            set { WriteProperty(() => this.TotalOutputs, value); }
        }

        /// <summary>
        /// Range 1 to 9000; zero is not allowed.
        /// </summary>
        [ValueMinValue(1)]
        [ValueMaxValue(9000)]
        public int TimeSave
        {
            get { return (int)ReadProperty(() => this.TimeSave); }
            set { WriteProperty(() => this.TimeSave, value); }
        }

        /// <summary>
        /// Same bounds as TimeSave.
        /// </summary>
        [ValueMinValue(1)]
        [ValueMaxValue(9000)]
        public int TimeRead
        {
            get { return (int)ReadProperty(() => this.TimeRead); }
            set { WriteProperty(() => this.TimeRead, value); }
        }

        /// <summary>
        /// Output and input inversion are set separately.
        /// </summary>
        public bool OutputNegation
        {
            get { return (bool)ReadProperty(() => this.OutputNegation); }
            set { WriteProperty(() => this.OutputNegation, value); }
        }

        /// <summary>
        /// InputNegation is independent of OutputNegation; each flag is stored under its own key.
        /// </summary>
        public bool InputNegation
        {
            get { return (bool)ReadProperty(() => this.InputNegation); }
            set { WriteProperty(() => this.InputNegation, value); }
        }
    }
}
