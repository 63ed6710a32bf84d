/*
 * Adds tertiary-supply alarm settings to the inherited split under/over voltage configuration,
 * storing each value through the inherited ReadProperty/WriteProperty calls. The Order values
 * continue the inherited numbering of 10 to 42, so these rows sort after all primary and backup
 * rows.
 */
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Adds a third supply after the inherited groups: 5x tertiary under, 6x tertiary over.
    /// </summary>
    public class VoltageTrapConfig3CH : VoltageTrapConfigV49
    {
        /// <summary>
        /// Order 50 places the tertiary under group directly after the inherited backup over group
        /// at 40 to 42.
        /// </summary>
        [Order(50)]
        public bool UnderTertiaryOverLimit { get { return ((bool)(ReadProperty(() => this.UnderTertiaryOverLimit))); } set { WriteProperty(() => this.UnderTertiaryOverLimit, value); } }   // bool
        /// <summary>
        /// This second flag of the under group is followed by its limit at 52.
        /// </summary>
        [Order(51)]
        public bool UnderTertiaryUnderLimit { get { return ((bool)(ReadProperty(() => this.UnderTertiaryUnderLimit))); } set { WriteProperty(() => this.UnderTertiaryUnderLimit, value); } }   // bool

        /// <summary>
        /// Same tenths scale as the other limits, up to 58.0.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(580)]
        [ValueIncValue(10)]
        [ValueDecimalPoint(1)]
        [Order(52)]
        public int TertiaryUnderLimit { get { return ((int)(ReadProperty(() => this.TertiaryUnderLimit))); } set { WriteProperty(() => this.TertiaryUnderLimit, value); } }   // voltage
        /// <summary>
        /// Order 60 starts the over group, so it sorts after the under group's limit at 52.
        /// </summary>
        [Order(60)]
        public bool OverTertiaryOverLimit { get { return ((bool)(ReadProperty(() => this.OverTertiaryOverLimit))); } set { WriteProperty(() => this.OverTertiaryOverLimit, value); } }   // bool
        [Order(61)]
        public bool OverTertiaryUnderLimit { get { return ((bool)(ReadProperty(() => this.OverTertiaryUnderLimit))); } set { WriteProperty(() => this.OverTertiaryUnderLimit, value); } }   // bool

        /// <summary>
        /// A stored 245 shows as 24.5, and the step of 10 moves it by 1.0.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(580)]
        [ValueIncValue(10)]
        [ValueDecimalPoint(1)]
        [Order(62)]
        public int TertiaryOverLimit { get { return ((int)(ReadProperty(() => this.TertiaryOverLimit))); } set { WriteProperty(() => this.TertiaryOverLimit, value); } }   // voltage
    }
}
