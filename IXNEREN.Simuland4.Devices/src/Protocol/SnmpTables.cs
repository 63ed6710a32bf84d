namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Ids of PgmDataLogger: 1 to 5 the key table, 17 to 20 the server table, 33 and 34 the URL
    /// mode table.
    /// </summary>
    public enum DlCmd
    {
        FilterIpAddr = 1,
        EnableStructFile = 2,
        EnableCamMso = 3,
        NbrRowsStructFile = 4,
        NbrRowsCamMsoFile = 5,
        DlTelAddr = 17,
        DlTelPort = 18,
        DlTelUsername = 19,
        DlTelPassword = 20,
        DlTelPath = 33,
        DlTelCmdMode = 34
    }

    /// <summary>
    /// Columns of the terminal table read by PgmCliTerminalSNMP.
    /// </summary>
    public enum CliTerminalCmd
    {
        TerminalHostname = 2,
        TerminalEnable = 3,
        TerminalEnableSsl = 4,
        TerminalSslStatus = 5
    }

    /// <summary>
    /// Columns of the bridge entry of the IEEE 802.1 spanning tree MIB (PgmBasicTopologySNMP).
    /// </summary>
    public enum TopologyRstpBasic
    {
        priority = 3,
        DesignatedRoot = 6,
        MaxAgeCurrent = 9,
        HelloTimeCurrent = 10,
        ForwardDelayCurrent = 12,
        MaxAge = 13,
        HelloTime = 14,
        ForwardDelay = 15
    }

    /// <summary>
    /// Columns of the port entry of the same MIB (PgmPortTopologySNMP); rstpRole is the device's
    /// own column 100.
    /// </summary>
    public enum TopologyRstpPort
    {
        portPriority = 3,
        portState = 4,
        portEnabled = 5,
        adminEdge = 13,
        adminCost = 15,
        rstpRole = 100
    }
}
