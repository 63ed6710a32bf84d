/*
 * Carries the inputs and shared outputs of one migration run to the steps that use them: the delta
 * cache, the port mapping, source and destination product and version, the three reference caches
 * and the report list. Every member is fixed at construction except SourceKey, which can be
 * changed afterwards.
 */
using DeviceGenerator;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices.Migration
{
   public class MigrationContext
   {
      public MigrationContext(
          ConfigCache delta,
          PortMapping portMapping,
          ProductIxneren sourceProduct,
          int sourceVersion,
          ProductIxneren destProduct,
          int destVersion,
          List<MigrationReportEntry> report,
          ConfigCache sourceFileCache,
          ConfigCache sourceDefaultCache,
          ConfigCache destDefaultCache)
      {
         Delta = delta;
         PortMapping = portMapping;
         SourceProduct = sourceProduct;
         SourceVersion = sourceVersion;
         DestProduct = destProduct;
         DestVersion = destVersion;
         Report = report;
         SourceFileCache = sourceFileCache;
         SourceDefaultCache = sourceDefaultCache;
         DestDefaultCache = destDefaultCache;
      }

      public ConfigCache Delta { get; }

      public string SourceKey { get; set; }

      public PortMapping PortMapping { get; }

      public ProductIxneren SourceProduct { get; }

      public int SourceVersion { get; }

      public ProductIxneren DestProduct { get; }

      public int DestVersion { get; }

      /// <summary>
      /// The list is held by reference, so entries added through this context land in the list the
      /// caller passed in.
      /// </summary>
      public List<MigrationReportEntry> Report { get; }

      public ConfigCache SourceFileCache { get; }

      public ConfigCache SourceDefaultCache { get; }

      public ConfigCache DestDefaultCache { get; }
   }
}
