namespace IXNEREN.Share
{
    /// <summary>
    /// Syslog severities in syslog order; the log files store the number.
    /// </summary>
    public enum E_Log_Severity
    {
        Emergency = 0,
        Alert = 1,
        Critical = 2,
        Error = 3,
        Warning = 4,
        Notice = 5,
        Informational = 6,
        Debug = 7
    }
}
