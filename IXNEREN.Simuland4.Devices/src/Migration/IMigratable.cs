using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices.Migration;

/// <summary>
/// Interface for entities that can receive migrated values.
/// </summary>
public interface IMigratable
{
    /// <summary>
    /// Copy values from matched source entries into this entity's cache.
    /// </summary>
    /// <param name="context">Context containing source data and state.</param>
    /// <param name="destCacheEntry">
    /// The destination cache entry to populate.
    /// Migrated values should replace corresponding entries in this list.
    /// </param>
    void MigrateFrom(
        MigrationContext context,
        List<KeyValuePair<string, object?>> destCacheEntry);
}
