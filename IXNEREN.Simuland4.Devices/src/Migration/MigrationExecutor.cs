/*
 * Migrates a saved configuration onto another product or version and builds a report of the
 * outcome. Execute builds default sets for both sides, keeps only the user's changes from the
 * source defaults, and passes everything to Run. ExecuteSameProduct passes caller-supplied
 * baselines and an empty delta instead. Run seeds the result from destination defaults and hands
 * each matched config a shared MigrationContext, then coercion. It then appends report entries for
 * dropped configs, new configs and port-mapping changes, in that order, to one shared list.
 */
using DeviceGenerator;
using IXNEREN.Translates;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace IXNEREN.Simuland4.Devices.Migration
{
   /// <summary>
   /// Copies changed values onto destination defaults and builds the report.
   /// </summary>
   public class MigrationExecutor : IMigrationExecutor
   {
      /// <summary>
      /// Created once per executor, so every Run on this instance uses the same coercion service.
      /// </summary>
      private readonly MigrationCoercionService _coercion = new MigrationCoercionService();

      /// <summary>
      /// Returns Failed only when a default set cannot be built; otherwise the result comes from
      /// Run, with the delta computed against the source defaults.
      /// </summary>
      public MigrationResult Execute(MigrationPlan plan, ConfigCache sourceFileCache)
      {
         var rawSrcDefaults = DefaultCacheBuilder.Build(plan.SourceProduct, plan.SourceVersion);
         var rawDstDefaults = DefaultCacheBuilder.Build(plan.DestProduct, plan.DestVersion);

         // Either defaults set missing aborts with a single critical entry and no cache.
         if (rawSrcDefaults == null || rawDstDefaults == null)
            return MigrationResult.Failed(new MigrationReport(new List<MigrationReportEntry>
               { MigrationReportEntry.Critical(null, null, TM_Text.MigrationDetailDefaultsFailed) }));

         // The delta keeps only what differs from source defaults, so untouched settings take the
         // destination defaults.
         var delta = ConfigCacheDelta.Compute(sourceFileCache, rawSrcDefaults);

         return Run(plan, sourceFileCache, rawSrcDefaults, rawDstDefaults, delta);
      }

      /// <summary>
      /// The source schema cache stands in for the source defaults and the live destination
      /// baseline for the destination defaults, so the result starts from the device's current
      /// values rather than factory ones.
      /// </summary>
      public MigrationResult ExecuteSameProduct(
          MigrationPlan plan,
          ConfigCache sourceFileCache,
          ConfigCache destLiveBaseline,
          ConfigCache sourceSchemaCache)
      {
         if (destLiveBaseline == null || sourceSchemaCache == null)
            return MigrationResult.Failed(new MigrationReport(new List<MigrationReportEntry>
               { MigrationReportEntry.Critical(null, null, TM_Text.MigrationDetailDefaultsFailed) }));

         // An empty delta means dropped configs are reported only as Info, never Critical.
         return Run(plan, sourceFileCache, sourceSchemaCache, destLiveBaseline, new ConfigCache());
      }

      /// <summary>
      /// The only return marks the result successful; problems with individual settings appear only
      /// as report entries.
      /// </summary>
      private MigrationResult Run(
          MigrationPlan plan,
          ConfigCache sourceFileCache,
          ConfigCache srcDefaultCache,
          ConfigCache dstDefaultCache,
          ConfigCache delta)
      {
         var report = new List<MigrationReportEntry>();
         var migratedCache = new ConfigCache();

         // Starts from destination defaults so unmatched or skipped settings keep factory values.
         migratedCache.CopyFrom(dstDefaultCache);

         // One context is shared by every match, and the report list inside it is the same list
         // the Report methods append to later.
         var context = new MigrationContext(
             delta,
             plan.PortMapping,
             plan.SourceProduct,
             plan.SourceVersion,
             plan.DestProduct,
             plan.DestVersion,
             report,
             sourceFileCache,
             srcDefaultCache,
             dstDefaultCache);

         foreach (var match in plan.MatchedConfigs)
         {
            string destKey = match.Destination.Key;
            // Matches whose key is absent from the destination cache are skipped silently.
            if (!migratedCache.ContainsKey(destKey))
               continue;

            // SourceKey is overwritten on each iteration before MigrateFrom and coercion run, so
            // both see the source key of the current match only.
            context.SourceKey = match.Source.Key;

            // Destinations that do not implement IMigratable copy no source values and keep their
            // destination defaults, which still pass through coercion.
            if (match.Destination is IMigratable migratable)
               migratable.MigrateFrom(context, migratedCache[destKey]);

            // Coercion runs after MigrateFrom, so it sees and may adjust the migrated values.
            _coercion.Apply(context, match.Destination, migratedCache[destKey]);
         }

         // These run after the loop, so report entries from migration and coercion come before
         // dropped, new and port entries.
         ReportDroppedConfigs(plan, delta, sourceFileCache, report);
         ReportNewConfigs(plan, dstDefaultCache, report);
         ReportPortMappingIssues(plan, report);

         return new MigrationResult(true, migratedCache, new MigrationReport(report));
      }

      /// <summary>
      /// userChanges is the delta. For example, if the delta holds key K with property P and the
      /// saved file holds K with P and Q, P is reported as Critical and Q as Info. With the empty
      /// delta from ExecuteSameProduct, every entry is Info.
      /// </summary>
      private void ReportDroppedConfigs(
          MigrationPlan plan,
          ConfigCache userChanges,
          ConfigCache sourceFileCache,
          List<MigrationReportEntry> report)
      {
         foreach (var match in plan.DroppedConfigs)
         {
            var key = match.Source.Key;
            bool wasChanged = userChanges.ContainsKey(key);

            string configName = MigrationValueFormatter.FormatConfigDisplayName(match.Source);

            // Only properties present in the saved file are reported, one entry each.
            if (sourceFileCache.ContainsKey(key))
            {
               foreach (var prop in sourceFileCache[key])
               {
                  // The property is looked up by name on the source config's runtime type, and it
                  // is skipped when IsPropertyMigratable rejects it.
                  if (!MigrationSafety.IsPropertyMigratable(match.Source.GetType().GetProperty(prop.Key), out _))
                     continue;

                  // A dropped property is Critical only if the user had changed it; otherwise it
                  // is Info.
                  var entry = new MigrationReportEntry(
                      wasChanged && userChanges[key].Any(p => string.Equals(p.Key, prop.Key, StringComparison.Ordinal))
                          ? ReportCategory.Critical
                          : ReportCategory.Info,
                      key,
                      prop.Key,
                      TM_Text.MigrationDetailConfigNotAvailable);

                  entry.ConfigDisplayName = configName;
                  entry.PropertyDisplayName = CfgTranslate.ConfigProperty((IKey)match.Source, prop.Key);
                  entry.SourceValueText = MigrationValueFormatter.Format(prop.Value);
                  report.Add(entry);
               }
            }
         }
      }

      /// <summary>
      /// Adds one Info entry per migratable default property of each new config, or a single
      /// config-level entry when the destination defaults have no entry for the key.
      /// </summary>
      private void ReportNewConfigs(
          MigrationPlan plan,
          ConfigCache dstDefaultCache,
          List<MigrationReportEntry> report)
      {
         foreach (var match in plan.NewConfigs)
         {
            var key = match.Destination.Key;
            string configName = MigrationValueFormatter.FormatConfigDisplayName(match.Destination);

            if (dstDefaultCache != null && dstDefaultCache.ContainsKey(key))
            {
               foreach (var prop in dstDefaultCache[key])
               {
                  if (!MigrationSafety.IsPropertyMigratable(match.Destination.GetType().GetProperty(prop.Key), out _))
                     continue;

                  var entry = MigrationReportEntry.Info(key, prop.Key, TM_Text.MigrationDetailDefaultsApplied);
                  entry.ConfigDisplayName = configName;
                  entry.PropertyDisplayName = CfgTranslate.ConfigProperty((IKey)match.Destination, prop.Key);
                  entry.DestValueText = MigrationValueFormatter.Format(prop.Value);
                  report.Add(entry);
               }
            }
            else
            {
               // The entry carries no property name or value, only the config display name.
               var entry = MigrationReportEntry.Info(key, null, TM_Text.MigrationDetailDefaultsApplied);
               entry.ConfigDisplayName = configName;
               report.Add(entry);
            }
         }
      }

      /// <summary>
      /// Dropped source ports become Warnings and new destination ports become Info entries.
      /// Neither carries a key; the port is formatted into the message with the invariant culture.
      /// </summary>
      private void ReportPortMappingIssues(MigrationPlan plan, List<MigrationReportEntry> report)
      {
         // A null mapping adds no port entries.
         if (plan.PortMapping == null)
            return;

         foreach (var dropped in plan.PortMapping.DroppedSourcePorts)
         {
            report.Add(MigrationReportEntry.Warning(null, null,
                string.Format(CultureInfo.InvariantCulture, TM_Text.MigrationDetailPortDropped, dropped)));
         }

         foreach (var newPort in plan.PortMapping.NewDestPorts)
         {
            report.Add(MigrationReportEntry.Info(null, null,
                string.Format(CultureInfo.InvariantCulture, TM_Text.MigrationDetailPortNew, newPort)));
         }
      }
   }
}
