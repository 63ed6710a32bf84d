namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Statistics counter numbers of the 6097 switch chip, read through PgmPortStats.
    /// </summary>
    public enum C6097PortStatsOctetsReg
    {
        REG_INLO = 0x00,
        REG_OUTLO = 0x0E
    }

    public enum C6097PortStatsCounterReg
    {
        REG_INUNICAST = 0x04,
        REG_INBROADCAST = 0x06,
        REG_INMULTICAST = 0x07,
        REG_OUTUNICAST = 0x10,
        REG_OUTMULTICAST = 0x12,
        REG_OUTBROADCAST = 0x13
    }

    /// <summary>
    /// ORed into the port byte: take a fresh snapshot of the port's counters before the read.
    /// </summary>
    public enum C6097PortStatsSnapFlags
    {
        SNAP_SELECTED_PORT_REGS = 0x80
    }

    /// <summary>
    /// Columns of the port statistics table read by PgmPortStatsSNMP.
    /// </summary>
    public static class PgmPortStats6097SNMP
    {
        public enum ItemIndex
        {
            EthernetStatsStatsOctetsIn = 2,
            EthernetStatsStatsOctetsOut = 4,
            StatsBrcstPkCountIn = 6,
            StatsBrcstPkCountOut = 7,
            StatsMcstPkCountIn = 8,
            StatsMcstPkCountOut = 9,
            StatsPkCountIn = 10,
            StatsPkCountOut = 11
        }
    }

    /// <summary>
    /// Columns of the standard interface table read by PgmIfTableSNMP.
    /// </summary>
    public static class PgmIfTable6097SNMP
    {
        public enum ItemIndex
        {
            IfTableInDiscards = 13,
            IfTableInErrors = 14,
            IfTableInUnknownProtos = 15,
            IfTableOutDiscards = 19,
            IfTableOutErrors = 20
        }
    }

    /// <summary>
    /// Columns of the SFP status table read by PgmPortSfpStatus: the module's identification
    /// bytes by their address, then state (10) and the diagnostic readings (220 to 227).
    /// </summary>
    public enum SfpPortStatus
    {
        State = 10,
        BaudRate = 12,
        VendorName = 20,
        VendorOUI = 37,
        ProductName = 40,
        Revision = 56,
        WaveLength = 60,
        Serial = 68,
        DateCode = 84,
        DiagMonMode = 92,
        EnhancedOpt = 93,
        DMIStatus = 220,
        DMITemperature = 221,
        DMIVoltage = 222,
        DMITxBiasCurrent = 223,
        DMITxPower = 224,
        DMITxPower_dB = 225,
        DMIRxPower = 226,
        DMIRxPower_dB = 227
    }
}
