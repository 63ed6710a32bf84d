/*
 * Adjusts a destination config's cached property values after migration copying and adds a warning
 * to the migration report for each value it changes. Apply first clamps ranged int properties and
 * then derives boolean flags. Both steps reflect over the destination config's public properties
 * and edit the cache entry list in place, matching names by ordinal comparison. The order matters
 * because flag derivation reads its source value from the same cache entry and so sees the clamped
 * value. For example, with a minimum of 0, a value of -5 is clamped to 0, which makes the non-zero
 * condition false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using IXNEREN.Translates;

namespace IXNEREN.Simuland4.Devices.Migration
{
    internal sealed class MigrationCoercionService
    {
        /// <summary>
        /// Maps each derivation condition to its evaluator, and only SourceValueNonZero is
        /// registered. An attribute naming any other condition is skipped.
        /// </summary>
        private static readonly IReadOnlyDictionary<DerivedFlagCondition, IValueCondition> Conditions =
            new Dictionary<DerivedFlagCondition, IValueCondition>
            {
                { DerivedFlagCondition.SourceValueNonZero, new NonZeroValueCondition() }
            };

        public void Apply(MigrationContext context, BaseConfig destConfig, List<KeyValuePair<string, object>> destCacheEntry)
        {
            // A null argument makes the call return without doing anything rather than throw.
            if (context == null || destConfig == null || destCacheEntry == null)
                return;

            ClampRangedValues(context, destConfig, destCacheEntry);
            DeriveFlags(context, destConfig, destCacheEntry);
        }

        // SRS ---------------------------------------------------------
        // S4CONFIG-VALUE-MAXIMUM-001
        // OPS: Clamp int-valued properties that carry [ValueMinValue] and/or [ValueMaxValue],
        // after all value-copy operations have completed. Recorded as [Warning] with the original
        // and clamped values. Skipped when the cached destination value is not an int (for example
        // when it was coerced to null).
        // SRS ---------------------------------------------------------
        private static void ClampRangedValues(
            MigrationContext context,
            BaseConfig destConfig,
            List<KeyValuePair<string, object>> destCacheEntry)
        {
            PropertyInfo[] sources = destConfig.GetType().GetProperties();

            for (int i = 0; i < sources.Length; i++)
            {
                PropertyInfo pi = sources[i];
                if (pi.PropertyType != typeof(int))
                    continue;

                int min, max;
                // Int properties with neither a minimum nor a maximum attribute are left alone.
                if (!TryGetRange(pi, out min, out max))
                    continue;

                int idx = destCacheEntry.FindIndex(p => string.Equals(p.Key, pi.Name, StringComparison.Ordinal));
                if (idx < 0)
                    continue;

                object cached = destCacheEntry[idx].Value;
                // Cached values of any other type, including null, are skipped, so only real int
                // entries are clamped.
                if (!(cached is int))
                    continue;

                int original = (int)cached;
                // With min 1 and max 10, a cached 15 gives Math.Max(15, 1) = 15 and then
                // Math.Min(15, 10) = 10. A cached 7 stays 7 and produces no report entry.
                int clamped = Math.Min(Math.Max(original, min), max);
                if (clamped == original)
                    continue;

                // Replacing the entry at the same index keeps its position in the list.
                destCacheEntry[idx] = new KeyValuePair<string, object>(pi.Name, clamped);
                context.Report.Add(BuildEntry(ReportCategory.Warning, destConfig, pi.Name,
                    string.Format(CultureInfo.InvariantCulture, TM_Text.MigrationDetailValueClamped, original, clamped),
                    original, clamped));
            }
        }

        // SRS ---------------------------------------------------------
        // S4CONFIG-MIGRATION-SOURCEVALUEFLAG-001
        // OPS: For every destination property carrying [MigrationDeriveFlag], inspect the source
        // cache entry for MigrationDeriveFlag.SourceValueProperty. If the source did not provide a
        // dedicated flag value (so the destination flag cannot be copied directly) the flag is
        // derived from the source value using MigrationDeriveFlag.Condition, through the Conditions
        // registry of this service. The flag overrides anything written earlier from raw legacy
        // data. Recorded as [Warning] since the destination now reflects an inferred rather than
        // recorded value.
        // SRS ---------------------------------------------------------
        private void DeriveFlags(
            MigrationContext context,
            BaseConfig destConfig,
            List<KeyValuePair<string, object>> destCacheEntry)
        {
            PropertyInfo[] destProps = destConfig.GetType().GetProperties();

            for (int i = 0; i < destProps.Length; i++)
            {
                PropertyInfo pi = destProps[i];
                MigrationDeriveFlagAttribute attr = pi.GetCustomAttribute<MigrationDeriveFlagAttribute>();
                // A flag is derived only when the source cache held the value property but not the
                // flag. If the source had its own flag, this property is left as it is.
                if (attr == null || !SourceProvidedValueButNotFlag(context, attr.SourceValueProperty, pi.Name))
                    continue;

                IValueCondition condition;
                if (!Conditions.TryGetValue(attr.Condition, out condition))
                    continue;

                // The value is read from the destination entry, not from the source cache, so it
                // reflects the clamping done just before.
                int sourceIdx = destCacheEntry.FindIndex(p => string.Equals(p.Key, attr.SourceValueProperty, StringComparison.Ordinal));
                if (sourceIdx < 0)
                    continue;

                object sourceValue = destCacheEntry[sourceIdx].Value;
                bool derived = condition.IsSatisfied(sourceValue);

                int flagIdx = destCacheEntry.FindIndex(p => string.Equals(p.Key, pi.Name, StringComparison.Ordinal));
                // When an existing bool flag already equals the derived value, nothing is changed
                // or reported.
                if (flagIdx >= 0 && destCacheEntry[flagIdx].Value is bool && (bool)destCacheEntry[flagIdx].Value == derived)
                    continue;

                KeyValuePair<string, object> derivedEntry = new KeyValuePair<string, object>(pi.Name, derived);
                // An existing flag entry of any type is overwritten in place, and a missing one is
                // appended at the end of the list.
                if (flagIdx >= 0)
                    destCacheEntry[flagIdx] = derivedEntry;
                else
                    destCacheEntry.Add(derivedEntry);

                context.Report.Add(BuildEntry(ReportCategory.Warning, destConfig, pi.Name,
                    string.Format(CultureInfo.InvariantCulture, TM_Text.MigrationDetailFlagDerived,
                        CfgTranslate.ConfigProperty(destConfig, attr.SourceValueProperty),
                        MigrationValueFormatter.Format(sourceValue)),
                    null, derived));
            }
        }

        private static bool TryGetRange(PropertyInfo pi, out int min, out int max)
        {
            // Starting from the full int range means a property with only one attribute is bounded
            // on that side only. The variable any records whether either attribute was found.
            min = int.MinValue;
            max = int.MaxValue;
            bool any = false;

            ValueMinValueAttribute minAttr = pi.GetCustomAttribute<ValueMinValueAttribute>();
            if (minAttr != null)
            {
                min = minAttr.MinValue;
                any = true;
            }

            ValueMaxValueAttribute maxAttr = pi.GetCustomAttribute<ValueMaxValueAttribute>();
            if (maxAttr != null)
            {
                max = maxAttr.MaxValue;
                any = true;
            }

            return any;
        }

        private static bool SourceProvidedValueButNotFlag(MigrationContext context, string valueProperty, string flagProperty)
        {
            // Without a source key, a source cache, or an entry for that key, the result is false,
            // so no flag is derived.
            if (context.SourceKey == null || context.SourceFileCache == null || !context.SourceFileCache.ContainsKey(context.SourceKey))
                return false;

            List<KeyValuePair<string, object>> sourceEntry = context.SourceFileCache[context.SourceKey];
            bool hasValue = sourceEntry.Exists(p => string.Equals(p.Key, valueProperty, StringComparison.Ordinal));
            bool hasFlag = sourceEntry.Exists(p => string.Equals(p.Key, flagProperty, StringComparison.Ordinal));
            return hasValue && !hasFlag;
        }

        private static MigrationReportEntry BuildEntry(ReportCategory category, BaseConfig destConfig, string propertyName, string detail, object sourceValue, object destValue)
        {
            // Both values go through MigrationValueFormatter for display. The derived-flag report
            // passes null as its source value.
            return new MigrationReportEntry(category, destConfig.Key, propertyName, detail)
            {
                ConfigDisplayName = MigrationValueFormatter.FormatConfigDisplayName(destConfig),
                PropertyDisplayName = CfgTranslate.ConfigProperty(destConfig, propertyName),
                SourceValueText = MigrationValueFormatter.Format(sourceValue),
                DestValueText = MigrationValueFormatter.Format(destValue)
            };
        }
    }

    internal sealed class NonZeroValueCondition : IValueCondition
    {
        public bool IsSatisfied(object value)
        {
            // Only a boxed int counts: 3 gives true, while 0, null, a long 5 or the string "1"
            // give false.
            return value is int && (int)value != 0;
        }
    }
}
