namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Command bytes of the register and rate blocks; as in the other PGM command pairs, the read
    /// (R) command is the write (W) command plus one.
    /// </summary>
    public enum EnumAtu
    {
        WcosgdPhy = 0xE0,
        RcosgdPhy = 0xE1,
        WcosgdSwitch = 0xE2,
        RcosgdSwitch = 0xE3,
        WcosgdSwitch16 = 0xE4,
        RcosgdSwitsch16 = 0xE5,
        WcosgdSwitch8995 = 0xE6,
        RcosgdSwitch8995 = 0xE7,
        WcosgdAtuRateIntv = 0xE8,
        RcosgdAtuRateIntv = 0xE9,
        WcosRateLimit = 0xEA,
        RcosRateLimit = 0xEB
    }

    /// <summary>
    /// First byte of a frame on the USB serial link: a raw PGM command or an SNMP varbind list.
    /// </summary>
    public enum PgmSendChar
    {
        Transmit = 0x02,
        Snmp = 0x06
    }

    /// <summary>
    /// Second byte of an SNMP frame: the PDU tag of the request.
    /// </summary>
    public enum PgmSendComand
    {
        Get = 0xA0,
        Set = 0xA3
    }
}
