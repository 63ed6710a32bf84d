namespace IXNEREN.Simuland4.Devices.Migration;

/// <summary>
/// Executes migration plans.
/// </summary>
public interface IMigrationExecutor
{
    /// <summary>
    /// Execute the migration plan.
    /// </summary>
    /// <param name="plan">The migration plan to execute.</param>
    /// <param name="sourceData">Source configuration data.</param>
    /// <returns>Result with migration outcome.</returns>
    MigrationResult Execute(MigrationPlan plan, ConfigCache sourceData);
}
