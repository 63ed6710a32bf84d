namespace IXNEREN.Simuland4.Devices.Migration;

/// <summary>
/// Scenario for how the Load determines the configuration contents.
/// </summary>
public enum LoadScenario
{
    /// <summary>
    /// Same device type AND same version — load everything directly.
    /// </summary>
    Identical,

    /// <summary>
    /// Same device type, different version.
    /// </summary>
    SameProductVersion,

    /// <summary>
    /// Different device types — use migration.
    /// </summary>
    CrossProduct,

    /// <summary>
    /// Migration not allowed.
    /// </summary>
    Invalid
}
