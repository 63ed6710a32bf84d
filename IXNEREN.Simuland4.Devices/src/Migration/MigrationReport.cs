/*
 * Wraps a read-only list of report entries and counts them by category. Each count property
 * rescans the whole list on every access.
 */
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices.Migration
{
   public class MigrationReport
   {
      public MigrationReport(IReadOnlyList<MigrationReportEntry> entries)
      {
         Entries = entries;
      }

      public IReadOnlyList<MigrationReportEntry> Entries { get; }

      public int MigratedCount => Entries.Count(e => e.Category == ReportCategory.Migrated);

      public int CriticalCount => Entries.Count(e => e.Category == ReportCategory.Critical);

      public int WarningCount => Entries.Count(e => e.Category == ReportCategory.Warning);

      public int InfoCount => Entries.Count(e => e.Category == ReportCategory.Info);
   }
}
