/*
 * Voltage trap settings for the primary and backup supply. Each supply has over and under flags,
 * each paired with an int limit, all stored through ReadProperty and WriteProperty. Every limit is
 * declared 0 to 580 in steps of 10 with ValueDecimalPoint(1).
 */
namespace IXNEREN.Simuland4.Devices
{
    public class VoltageTrapConfig : VoltageTrapBaseConfig
    {
        public bool PrimaryOver { get { return ((bool)(ReadProperty(() => this.PrimaryOver))); } set { WriteProperty(() => this.PrimaryOver, value); } }   // bool

        /// <summary>
        /// The same four range attributes are repeated on all four limits, so a change to the range
        /// must be made on each of them.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(580)]
        [ValueIncValue(10)]
        [ValueDecimalPoint(1)]
        public int PrimaryOverLimit { get { return ((int)(ReadProperty(() => this.PrimaryOverLimit))); } set { WriteProperty(() => this.PrimaryOverLimit, value); } }   // voltage
        public bool PrimaryUnder { get { return ((bool)(ReadProperty(() => this.PrimaryUnder))); } set { WriteProperty(() => this.PrimaryUnder, value); } }   // bool

        [ValueMinValue(0)]
        [ValueMaxValue(580)]
        [ValueIncValue(10)]
        [ValueDecimalPoint(1)]
        public int PrimaryUnderLimit { get { return ((int)(ReadProperty(() => this.PrimaryUnderLimit))); } set { WriteProperty(() => this.PrimaryUnderLimit, value); } }   // voltage
        public bool BackupOver { get { return ((bool)(ReadProperty(() => this.BackupOver))); } set { WriteProperty(() => this.BackupOver, value); } }   // bool

        [ValueMinValue(0)]
        [ValueMaxValue(580)]
        [ValueIncValue(10)]
        [ValueDecimalPoint(1)]
        public int BackupOverLimit { get { return ((int)(ReadProperty(() => this.BackupOverLimit))); } set { WriteProperty(() => this.BackupOverLimit, value); } }   // voltage
        public bool BackupUnder { get { return ((bool)(ReadProperty(() => this.BackupUnder))); } set { WriteProperty(() => this.BackupUnder, value); } }   // bool

        [ValueMinValue(0)]
        [ValueMaxValue(580)]
        [ValueIncValue(10)]
        [ValueDecimalPoint(1)]
        public int BackupUnderLimit { get { return ((int)(ReadProperty(() => this.BackupUnderLimit))); } set { WriteProperty(() => this.BackupUnderLimit, value); } }   // voltage
    }
}
