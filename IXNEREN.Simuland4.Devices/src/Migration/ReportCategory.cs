namespace IXNEREN.Simuland4.Devices.Migration;

/// <summary>
/// Categories for reporting migration outcomes.
/// </summary>
public enum ReportCategory
{
    /// <summary>Operation completed normally. No attention needed.</summary>
    Migrated,
    /// <summary>Critical problem — migration cannot proceed or data was lost.</summary>
    Critical,
    /// <summary>Attention needed but migration proceeded.</summary>
    Warning,
    /// <summary>Informational — migration proceeded with expected behavior.</summary>
    Info
}
