using System.Collections.Generic;
using DeviceGenerator;

namespace IXNEREN.Simuland4.Devices.Migration;

/// <summary>
/// Identifies corresponding configurations between source and destination.
/// </summary>
public interface IConfigMatcher
{
    /// <summary>
    /// Finds configuration matches between source and destination configs.
    /// </summary>
    /// <param name="sourceConfigs">Source device configurations in order.</param>
    /// <param name="destConfigs">Destination device configurations in order.</param>
    /// <returns>List of matches found, one for each source config.</returns>
    IReadOnlyList<ConfigMatch> FindMatches(
        IReadOnlyList<BaseConfig> sourceConfigs,
        IReadOnlyList<BaseConfig> destConfigs);
}
