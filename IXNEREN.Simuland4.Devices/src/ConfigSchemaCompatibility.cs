using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Porownanie pliku configu ze schematem devicu.
    /// </summary>
    public sealed class ConfigSchemaCompatibility
    {
        private ConfigSchemaCompatibility(
            IReadOnlyList<string> missingSections,
            IReadOnlyList<string> unexpectedSections)
        {
            MissingSections = missingSections;
            UnexpectedSections = unexpectedSections;
        }

        /// <summary>
        /// Sekcje ktore schemat ma ale wpis ich nie ma (missing).
        /// </summary>
        public IReadOnlyList<string> MissingSections { get; }

        /// <summary>
        /// Sekcje ktore wpis ma ale schemat ich nie oczekuje (unexpected).
        /// </summary>
        public IReadOnlyList<string> UnexpectedSections { get; }

        /// <summary>
        /// Both lists are always non-null after Compare, so Count can be read directly.
        /// </summary>
        public bool HasMissingSections => MissingSections.Count > 0;

        public bool HasUnexpectedSections => UnexpectedSections.Count > 0;

        /// <summary>
        /// True gdy plik ma sekcje ktorych schemat w ogole nie zna.
        /// </summary>
        public bool HasForeignSections => HasUnexpectedSections;

        public bool IsExactMatch
        {
            get { return !HasMissingSections && !HasUnexpectedSections; }
        }

        /// <summary>
        /// Porownuje plik z schematem devicu i zwraca Missing + Unexpected lists.
        /// </summary>
        public static ConfigSchemaCompatibility Compare(
            ConfigCache fileCache,
            IEnumerable<BaseConfig> deviceSchema)
        {
            // Status entries and MiosDevicesBaseConfig entries are excluded, so they are never
            // reported as missing. Key matching ignores case.
            var schemaKeys = new HashSet<string>(
                deviceSchema
                    .Where(c => !(c is BaseStatus) && !(c is MiosDevicesBaseConfig))
                    .Select(c => c.Key),
                StringComparer.OrdinalIgnoreCase);

            // A null cache counts as empty, so every schema key is reported as missing. Keys
            // differing only in case collapse into one.
            var fileKeys = new HashSet<string>(
                fileCache?.Keys ?? Enumerable.Empty<string>(),
                StringComparer.OrdinalIgnoreCase);

            // For example, schema {A,B} and file {b,C} give missing [A] and unexpected [C].
            var missing = schemaKeys.Where(k => !fileKeys.Contains(k)).ToList();
            var unexpected = fileKeys.Where(k => !schemaKeys.Contains(k)).ToList();

            return new ConfigSchemaCompatibility(missing, unexpected);
        }
    }
}
