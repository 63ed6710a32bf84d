namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Board trap offsets for PgmTrap and PgmTrap16: 32 to 41 are flag/limit pairs, 42 and 48 to
    /// 57 are flags.
    /// </summary>
    public enum TempTrap
    {
        Enabled = 32,
        Limit = 33,
        EnabledMoreThan = 48,
        EnabledLessThan = 49
    }

    /// <summary>
    /// The limits (35, 37, 39, 41) are shared by the old single flags and the split flags from V49.
    /// </summary>
    public enum VoltTrap
    {
        PrimaryUnder = 34,
        PrimaryUnderLimit = 35,
        PrimaryOver = 36,
        PrimaryOverLimit = 37,
        BackupUnder = 38,
        BackupUnderLimit = 39,
        BackupOver = 40,
        BackupOverLimit = 41,
        UnderPrimaryOverLimit = 50,
        UnderPrimaryUnderLimit = 51,
        OverPrimaryOverLimit = 52,
        OverPrimaryUnderLimit = 53,
        UnderBackupOverLimit = 54,
        UnderBackupUnderLimit = 55,
        OverBackupOverLimit = 56,
        OverBackupUnderLimit = 57
    }

    public enum UsbTrap
    {
        EnabledMoreThan = 42
    }

    /// <summary>
    /// Bit numbers within the alarm input trap value (offset 2), in the order of the zone
    /// resistance ranges.
    /// </summary>
    public enum EzsinState
    {
        ShortSab = 0,
        LowRes = 1,
        NormalState = 2,
        HighRes = 3,
        Alarm = 4,
        Failure = 5,
        Masking = 6,
        GroundSab = 7
    }

    /// <summary>
    /// Alarm zone fields: PgmEzs (1 = flag, 16 to 23 = values; zoneDescr goes to PgmString16) and
    /// PgmEzsSNMP (column = value - 100 for the odd values 103 to 117).
    /// </summary>
    public static class EzsConstantsExt
    {
        public enum PgmEzsEnum
        {
            zoneEnable = 1,
            zoneDescr = 2,
            zoneShorTest = 16,
            zoneLowRes = 17,
            zoneNormalRes = 18,
            zoneHighRes = 19,
            zoneAlarmRes = 20,
            zoneFailureRes = 21,
            zoneMaskingRes = 22,
            zoneGndTest = 23
        }

        public enum PgmEzsSNMPEnum
        {
            zoneDescr = 2,
            zoneEnable = 4,
            zoneShorTest = 103,
            zoneLowRes = 105,
            zoneNormalRes = 107,
            zoneHighRes = 109,
            zoneAlarmRes = 111,
            zoneFailureRes = 113,
            zoneMaskingRes = 115,
            zoneGndTest = 117
        }
    }
}
