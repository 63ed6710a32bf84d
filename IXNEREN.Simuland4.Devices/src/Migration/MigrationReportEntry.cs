/*
 * One finding from a migration, tied to a config key and a property name, with an optional detail
 * text. Category, key, property and detail are fixed at construction, while the display names and
 * value texts can be set afterwards. The four factory methods only fix the category, and Migrated
 * always leaves the detail null.
 */
namespace IXNEREN.Simuland4.Devices.Migration
{
   public class MigrationReportEntry
   {
      public MigrationReportEntry(ReportCategory category, string configKey, string propertyName, string detail)
      {
         Category = category;
         ConfigKey = configKey;
         PropertyName = propertyName;
         Detail = detail;
      }

      public ReportCategory Category { get; }

      public string ConfigKey { get; }

      public string PropertyName { get; }

      public string Detail { get; }

      /// <summary>
      /// These four texts start null and stay null unless a caller assigns them.
      /// </summary>
      public string ConfigDisplayName { get; set; }

      public string PropertyDisplayName { get; set; }

      public string SourceValueText { get; set; }

      public string DestValueText { get; set; }

      public static MigrationReportEntry Migrated(string configKey, string propertyName)
      {
         return new MigrationReportEntry(ReportCategory.Migrated, configKey, propertyName, null);
      }

      public static MigrationReportEntry Critical(string configKey, string propertyName, string detail)
      {
         return new MigrationReportEntry(ReportCategory.Critical, configKey, propertyName, detail);
      }

      public static MigrationReportEntry Warning(string configKey, string propertyName, string detail)
      {
         return new MigrationReportEntry(ReportCategory.Warning, configKey, propertyName, detail);
      }

      public static MigrationReportEntry Info(string configKey, string propertyName, string detail)
      {
         return new MigrationReportEntry(ReportCategory.Info, configKey, propertyName, detail);
      }
   }
}
