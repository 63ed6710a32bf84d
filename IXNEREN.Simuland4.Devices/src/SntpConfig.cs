/*
 * Three shapes of time-server settings share SntpBaseConfig. SntpConfig declares virtual
 * properties, and SntpConfigV49 overrides them while adding a third server. SntpConfigV51 stands
 * apart with Order metadata, a bool daylight-saving flag and two button properties, and
 * SntpConfigRev01 hides one V51 property. Every stored value goes through ReadProperty and
 * WriteProperty keyed by a lambda naming the property.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class SntpConfig : SntpBaseConfig
    {
        public virtual bool Enabled
        {
            get { return (bool)ReadProperty(() => Enabled); }
            set { WriteProperty(() => Enabled, value); }
        }
        public virtual IpAddr NtpAddress1
        {
            get { return (IpAddr)ReadProperty(() => NtpAddress1); }
            set { WriteProperty(() => NtpAddress1, value); }
        }
        public virtual IpAddr NtpAddress2
        {
            get { return (IpAddr)ReadProperty(() => NtpAddress2); }
            set { WriteProperty(() => NtpAddress2, value); }
        }
        public virtual int TimeReqInterval
        {
            get { return (int)ReadProperty(() => TimeReqInterval); }
            set { WriteProperty(() => TimeReqInterval, value); }
        }
        [ValueMinValue(-24), ValueMaxValue(24)]
        public virtual int TimeZoneOffset
        {
            get { return (int)ReadProperty(() => TimeZoneOffset); }
            set { WriteProperty(() => TimeZoneOffset, value); }
        }
        [ValueMinValue(-2), ValueMaxValue(2)]
        public virtual int DaylightSaving
        {
            get { return (int)ReadProperty(() => DaylightSaving); }
            set { WriteProperty(() => DaylightSaving, value); }
        }

    }

    public class SntpConfigV49 : SntpConfig
    {
        /// <summary>
        /// The overrides keep the same ReadProperty and WriteProperty bodies; only TimeZoneOffset
        /// and DaylightSaving change their attributes, narrowing the ranges to -11..14 and 0..1.
        /// </summary>
        public override bool Enabled
        {
            get { return (bool)ReadProperty(() => Enabled); }
            set { WriteProperty(() => Enabled, value); }
        }
        public override IpAddr NtpAddress1
        {
            get { return (IpAddr)ReadProperty(() => NtpAddress1); }
            set { WriteProperty(() => NtpAddress1, value); }
        }
        public override IpAddr NtpAddress2
        {
            get { return (IpAddr)ReadProperty(() => NtpAddress2); }
            set { WriteProperty(() => NtpAddress2, value); }
        }
        /// <summary>
        /// NtpAddress3 is declared only in V49 and is not virtual, so an SntpConfig reference
        /// cannot reach it.
        /// </summary>
        public IpAddr NtpAddress3
        {
            get { return (IpAddr)ReadProperty(() => NtpAddress3); }
            set { WriteProperty(() => NtpAddress3, value); }
        }
        public override int TimeReqInterval
        {
            get { return (int)ReadProperty(() => TimeReqInterval); }
            set { WriteProperty(() => TimeReqInterval, value); }
        }
        [ValueMinValue(-11), ValueMaxValue(14)]
        public override int TimeZoneOffset
        {
            get { return (int)ReadProperty(() => TimeZoneOffset); }
            set { WriteProperty(() => TimeZoneOffset, value); }
        }
        [ValueMinValue(0), ValueMaxValue(1)]
        public override int DaylightSaving
        {
            get { return (int)ReadProperty(() => DaylightSaving); }
            set { WriteProperty(() => DaylightSaving, value); }
        }
    }

    /// <summary>
    /// Derives from SntpBaseConfig, not SntpConfig, so it cannot be passed where an SntpConfig is
    /// expected.
    /// </summary>
    public class SntpConfigV51 : SntpBaseConfig
    {
        /// <summary>
        /// Order values rise with gaps: 10, 20 to 22, 30, 40, 50, 60, then 70 and 71.
        /// SntpConfigRev01 reuses 30 for its own TimeReqInterval.
        /// </summary>
        [Order(10)]
        public bool Enabled
        {
            get { return (bool)ReadProperty(() => Enabled); }
            set { WriteProperty(() => Enabled, value); }
        }
        [Order(20)]
        public IpAddr NtpAddress1
        {
            get { return (IpAddr)ReadProperty(() => NtpAddress1); }
            set { WriteProperty(() => NtpAddress1, value); }
        }
        [Order(21)]
        public IpAddr NtpAddress2
        {
            get { return (IpAddr)ReadProperty(() => NtpAddress2); }
            set { WriteProperty(() => NtpAddress2, value); }
        }
        [Order(22)]
        public IpAddr NtpAddress3
        {
            get { return (IpAddr)ReadProperty(() => NtpAddress3); }
            set { WriteProperty(() => NtpAddress3, value); }
        }
        [ValueMinValue(0), ValueMaxValue(65535), Order(30)]
        public int TimeReqInterval
        {
            get { return (int)ReadProperty(() => TimeReqInterval); }
            set { WriteProperty(() => TimeReqInterval, value); }
        }
        [Order(40), ValueMinValue(-11), ValueMaxValue(14)]
        public int TimeZoneOffset
        {
            get { return (int)ReadProperty(() => TimeZoneOffset); }
            set { WriteProperty(() => TimeZoneOffset, value); }
        }

        /// <summary>
        /// A bool marked ValueReadOnly takes the place of SntpConfig's integer DaylightSaving, yet
        /// its setter still writes through WriteProperty.
        /// </summary>
        [Order(50), ValueReadOnly]
        public bool DaylightSavingTime
        {
            get { return (bool)ReadProperty(() => DaylightSavingTime); }
            set { WriteProperty(() => DaylightSavingTime, value); }
        }

        [Order(60)]
        public bool UseAutoDST
        {
            get { return (bool)ReadProperty(() => UseAutoDST); }
            set { WriteProperty(() => UseAutoDST, value); }
        }

        /// <summary>
        /// Synchronize and SetTime hold no state: the getter is always true and the setter discards
        /// its value, leaving only their Order and ValueButton metadata.
        /// </summary>
        [Order(70), ValueDoNotDisplay, ValueButton(ValueButtonEnum.SntpSynchronize)]
        public bool Synchronize
        {
            get { return true; }
            set { }
        }

        [Order(71), ValueDoNotDisplay, ValueButton(ValueButtonEnum.SntpSetTime)]
        public bool SetTime
        {
            get { return true; }
            set { }
        }
    }
    public class SntpConfigRev01 : SntpConfigV51
    {
        /// <summary>
        /// new hides V51's TimeReqInterval rather than overriding it. A call through an
        /// SntpConfigV51 reference uses the base property with its 0..65535 attributes, while a
        /// Rev01 reference uses this one with 1..4276800.
        /// </summary>
        [Order(30), ValueMinValue(1), ValueMaxValue(4276800)]
        public new int TimeReqInterval
        {
            get { return (int)ReadProperty(() => TimeReqInterval); }
            set { WriteProperty(() => TimeReqInterval, value); }
        }
    }
}
