namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Values read from the COM I/O status tables of a device; the states use the SNMP truth
    /// values, 1 for true (closed) and 2 for false (open).
    /// </summary>
    public enum InputStateEnum
    {
        Enabled = 1,
        Disabled = 2,
    }

    public enum OutputStateEnum
    {
        Enabled = 1,
        Disabled = 2,
    }

    /// <summary>Mode of a digital input: plain input, or an alarm (EZS) loop.</summary>
    public enum InputModeEnum
    {
        Default = 1,
        Ezs = 2,
    }

    /// <summary>
    /// State of an alarm loop, numbered like the alarm levels of InputEzsConfig (AlarmValue 0 to 7).
    /// </summary>
    public enum EzsLoopStateEnum
    {
        Sabotage,
        LowResistor,
        NormalState,
        HighResistor,
        Alarm,
        Failure,
        Masking,
        SabotageGround,
        ErrorReading,
    }
}
