using DeviceGenerator;

namespace IXNEREN.Simuland4.Devices.Migration;

/// <summary>
/// Rules for which migrations are allowed between device types.
/// </summary>
public interface IMigrationPolicy
{
    /// <summary>
    /// Determines whether migration between the specified device types is allowed under the current policy.
    /// </summary>
    /// <param name="source">The source device type to migrate from.</param>
    /// <param name="destination">The destination device type to migrate to.</param>
    /// <returns>true if migration is permitted; otherwise, false.</returns>
    bool CanMigrate(ProductIxneren source, ProductIxneren destination);

    /// <summary>
    /// Gets the direction in which migration should occur between the specified product types.
    /// </summary>
    /// <param name="source">The source product type for the migration.</param>
    /// <param name="destination">The destination product type for the migration.</param>
    /// <returns>A value indicating the migration direction between the source and destination product types.</returns>
    MigrationDirection GetDirection(ProductIxneren source, ProductIxneren destination);

    /// <summary>
    /// Determines whether the source and destination configurations are compatible for migration.
    /// </summary>
    /// <param name="source">The source product configuration to validate.</param>
    /// <param name="sourceVersion">The version number of the source product configuration.</param>
    /// <param name="destination">The destination product configuration to validate against.</param>
    /// <param name="destinationVersion">The version number of the destination product configuration.</param>
    /// <param name="error">When validation fails, receives a message describing the compatibility error.</param>
    /// <returns>true if the source and destination configurations are compatible and migration is allowed; otherwise, false.</returns>
    bool ValidateCompatibility(
        ProductIxneren source,
        int sourceVersion,
        ProductIxneren destination,
        int destinationVersion,
        out string? error);
}
