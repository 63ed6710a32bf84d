namespace IXNEREN.Controls
{
    /// <summary>
    /// How a migration load ended: migrated (a report follows) or with an error to show.
    /// </summary>
    public enum MigrationLoadOutcomeKind
    {
        Migrated,
        Error,
    }
}
