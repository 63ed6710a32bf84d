/*
 * Immutable result of planning a migration between two products: source and destination identity,
 * direction, the port mapping and the list of config matches. The three filtered views split
 * Matches by each match's flags into configs present on both sides, only in the source, and only
 * in the destination.
 */
using DeviceGenerator;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices.Migration
{
   public class MigrationPlan
   {
      public MigrationPlan(
          ProductIxneren sourceProduct,
          int sourceVersion,
          ProductIxneren destProduct,
          int destVersion,
          MigrationDirection direction,
          IReadOnlyList<ConfigMatch> matches,
          PortMapping portMapping)
      {
         SourceProduct = sourceProduct;
         SourceVersion = sourceVersion;
         DestProduct = destProduct;
         DestVersion = destVersion;
         Direction = direction;
         Matches = matches;
         PortMapping = portMapping;
      }

      public ProductIxneren SourceProduct { get; }

      public int SourceVersion { get; }

      public ProductIxneren DestProduct { get; }

      public int DestVersion { get; }

      public MigrationDirection Direction { get; }

      public IReadOnlyList<ConfigMatch> Matches { get; }

      public PortMapping PortMapping { get; }

      /// <summary>
      /// These are deferred LINQ queries, so each enumeration rescans Matches, and Matches must not
      /// be null.
      /// </summary>
      public IEnumerable<ConfigMatch> MatchedConfigs => Matches.Where(m => m.IsMatched);

      public IEnumerable<ConfigMatch> DroppedConfigs => Matches.Where(m => m.IsSourceOnly);

      public IEnumerable<ConfigMatch> NewConfigs => Matches.Where(m => m.IsDestOnly);
   }
}
