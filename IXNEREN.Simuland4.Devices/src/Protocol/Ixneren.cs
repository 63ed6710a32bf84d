namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Version limits of the switch family built by Device2G6S116E: from SWITCH_IXNEREN_IP_VER
    /// the IP services (SNMP, DNS, SNTP/SMTP V28), from SWITCH_IXNEREN_IP_VER2 the V40 trap set.
    /// </summary>
    public static class Ixneren
    {
        public const int SWITCH_IXNEREN_IP_VER = 28;
        public const int SWITCH_IXNEREN_IP_VER2 = 40;
    }
}
