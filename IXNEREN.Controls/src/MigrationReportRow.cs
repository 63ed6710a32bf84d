using IXNEREN.Simuland4.Devices.Migration;
using IXNEREN.Translates;

namespace IXNEREN.Controls
{
    /// <summary>
    /// One row of the migration report's grids: an entry of the report with its category as
    /// display text (the grids group by it), as code (the enum name) and as sort order.
    /// </summary>
    public class MigrationReportRow
    {
        public MigrationReportRow(MigrationReportEntry entry)
        {
            CategoryCode = entry.Category.ToString();
            switch (entry.Category)
            {
                case ReportCategory.Critical:
                    Category = TM_Text.MigrationCritical;
                    CategoryOrder = 0;
                    break;
                case ReportCategory.Warning:
                    Category = TM_Text.MigrationWarning;
                    CategoryOrder = 1;
                    break;
                case ReportCategory.Migrated:
                    Category = TM_Text.MigrationMigrated;
                    CategoryOrder = 2;
                    break;
                default:
                    Category = TM_Text.MigrationInfo;
                    CategoryOrder = 3;
                    break;
            }
            // An entry whose display texts were not filled in shows its keys.
            ConfigDisplayName = entry.ConfigDisplayName ?? entry.ConfigKey;
            PropertyDisplayName = entry.PropertyDisplayName ?? entry.PropertyName;
            SourceValue = entry.SourceValueText;
            DestValue = entry.DestValueText;
            Detail = entry.Detail;
        }

        public string Category { get; }
        public string CategoryCode { get; }
        public int CategoryOrder { get; }
        public string ConfigDisplayName { get; }
        public string PropertyDisplayName { get; }
        public string SourceValue { get; }
        public string DestValue { get; }
        public string Detail { get; }
    }
}
