namespace IXNEREN.Simuland4.Devices.Migration;

/// <summary>
/// How a destination config matched a source config.
/// </summary>
public enum MatchType
{
    /// <summary>Same mapping name, same inheritance level.</summary>
    Exact,
    /// <summary>Destination has more fields (inherits more).</summary>
    DestInheritsSource,
    /// <summary>Source has more fields (inherits more).</summary>
    SourceInheritsDest,
    /// <summary>Different mappings but share a common ancestor.</summary>
    CommonAncestor,
    /// <summary>No match found.</summary>
    Unmatched
}
