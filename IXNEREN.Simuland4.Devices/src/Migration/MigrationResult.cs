/*
 * Outcome of a migration: a success flag, the migrated cache and the report. Failed builds an
 * unsuccessful result with a null cache but still carries the report.
 */
using DeviceGenerator;

namespace IXNEREN.Simuland4.Devices.Migration
{
   public class MigrationResult
   {
      public MigrationResult(bool success, ConfigCache migratedCache, MigrationReport report)
      {
         Success = success;
         MigratedCache = migratedCache;
         Report = report;
      }

      public bool Success { get; }

      public ConfigCache MigratedCache { get; }

      public MigrationReport Report { get; }

      public static MigrationResult Failed(MigrationReport report)
      {
         return new MigrationResult(false, null, report);
      }
   }
}
