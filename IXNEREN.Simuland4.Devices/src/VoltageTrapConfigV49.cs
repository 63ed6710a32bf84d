/*
 * Voltage trap settings in a different layout. For the primary and backup supply, an under group
 * and an over group each hold two flags and one limit. Order attributes number the groups by tens:
 * 10–12 primary under, 20–22 primary over, 30–32 backup under and 40–42 backup over. Sorting by
 * Order therefore places each limit after its two flags. As in VoltageTrapConfig, each limit is an
 * int declared 0 to 580 in steps of 10 with one decimal place. The flag names differ from that
 * class, so values do not carry across by name between the two. All values are held through
 * ReadProperty and WriteProperty.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class VoltageTrapConfigV49 : VoltageTrapBaseConfig
    {
        [Order(10)]
        public bool UnderPrimaryOverLimit { get { return ((bool)(ReadProperty(() => this.UnderPrimaryOverLimit))); } set { WriteProperty(() => this.UnderPrimaryOverLimit, value); } }   // bool
        [Order(11)]
        public bool UnderPrimaryUnderLimit { get { return ((bool)(ReadProperty(() => this.UnderPrimaryUnderLimit))); } set { WriteProperty(() => this.UnderPrimaryUnderLimit, value); } }   // bool

        /// <summary>
        /// Order 12 places this limit after the two primary-under flags at 10 and 11.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(580)]
        [ValueIncValue(10)]
        [ValueDecimalPoint(1)]
        [Order(12)]
        public int PrimaryUnderLimit { get { return ((int)(ReadProperty(() => this.PrimaryUnderLimit))); } set { WriteProperty(() => this.PrimaryUnderLimit, value); } }   // voltage
        /// <summary>
        /// The primary-over group mirrors the under group one step of ten later.
        /// </summary>
        [Order(20)]
        public bool OverPrimaryOverLimit { get { return ((bool)(ReadProperty(() => this.OverPrimaryOverLimit))); } set { WriteProperty(() => this.OverPrimaryOverLimit, value); } }   // bool
        [Order(21)]
        public bool OverPrimaryUnderLimit { get { return ((bool)(ReadProperty(() => this.OverPrimaryUnderLimit))); } set { WriteProperty(() => this.OverPrimaryUnderLimit, value); } }   // bool

        [ValueMinValue(0)]
        [ValueMaxValue(580)]
        [ValueIncValue(10)]
        [ValueDecimalPoint(1)]
        [Order(22)]
        public int PrimaryOverLimit { get { return ((int)(ReadProperty(() => this.PrimaryOverLimit))); } set { WriteProperty(() => this.PrimaryOverLimit, value); } }   // voltage
        /// <summary>
        /// The backup groups repeat the primary pattern at 30 and 40, again with two flags followed
        /// by their limit.
        /// </summary>
        [Order(30)]
        public bool UnderBackupOverLimit { get { return ((bool)(ReadProperty(() => this.UnderBackupOverLimit))); } set { WriteProperty(() => this.UnderBackupOverLimit, value); } }   // bool
        [Order(31)]
        public bool UnderBackupUnderLimit { get { return ((bool)(ReadProperty(() => this.UnderBackupUnderLimit))); } set { WriteProperty(() => this.UnderBackupUnderLimit, value); } }   // bool

        [ValueMinValue(0)]
        [ValueMaxValue(580)]
        [ValueIncValue(10)]
        [ValueDecimalPoint(1)]
        [Order(32)]
        public int BackupUnderLimit { get { return ((int)(ReadProperty(() => this.BackupUnderLimit))); } set { WriteProperty(() => this.BackupUnderLimit, value); } }   // voltage
        [Order(40)]
        public bool OverBackupOverLimit { get { return ((bool)(ReadProperty(() => this.OverBackupOverLimit))); } set { WriteProperty(() => this.OverBackupOverLimit, value); } }   // bool
        [Order(41)]
        public bool OverBackupUnderLimit { get { return ((bool)(ReadProperty(() => this.OverBackupUnderLimit))); } set { WriteProperty(() => this.OverBackupUnderLimit, value); } }   // bool

        [ValueMinValue(0)]
        [ValueMaxValue(580)]
        [ValueIncValue(10)]
        [ValueDecimalPoint(1)]
        [Order(42)]
        public int BackupOverLimit { get { return ((int)(ReadProperty(() => this.BackupOverLimit))); } set { WriteProperty(() => this.BackupOverLimit, value); } }   // voltage
    }
}
