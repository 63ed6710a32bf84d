namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// The config's rows may be edited as a table; read-only attributes disable whole columns.
    /// </summary>
    public interface IEditableTable { }

    /// <summary>
    /// The config is always shown as a table, even with a single row.
    /// </summary>
    public interface IForceTable { }

    /// <summary>
    /// Marker for input configs (digital and alarm inputs).
    /// </summary>
    public interface IInputConfig { }

    /// <summary>
    /// Marker for IP device configs.
    /// </summary>
    public interface IIpBaseConfig { }

    /// <summary>
    /// Basic device settings; Firmware is the firmware version as text.
    /// </summary>
    public interface IBasicConfig
    {
        string Firmware { get; }
    }
}
