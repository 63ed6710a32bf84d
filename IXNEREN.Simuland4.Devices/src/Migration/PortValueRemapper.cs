/*
 * Converts configuration values from one switch model to another, using port names as the common
 * key. A single port number is resolved to a name through the source PortInfo and back to a number
 * through the destination PortInfo, with CPU-port and default fallbacks. Per-port MultiBools and
 * MultiEnums lists are rebuilt on the destination's default layout, filling each element from the
 * source element of the same name. Each step produces a detail string or Info and Warning entries
 * for the migration report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXNEREN.Translates;

namespace IXNEREN.Simuland4.Devices.Migration
{
    /// <summary>
    /// PortMapping（ポート名ベース）に基づいて値を変換する。
    /// ポート名解決 → リマップ値変換 → 要素名ベース処理 → フォールバック の順に処理する。
    /// </summary>
    internal static class PortValueRemapper
    {
        /// <summary>
        /// ポートインデックス値を変換する。source側でポート名解決→dest側でマッチング。
        /// </summary>
        public static bool TryRemapPortIndex(
            int sourceValue,
            PortInfo srcInfo,
            PortInfo dstInfo,
            object dstDefaultValue,
            out int remappedValue,
            out string detail)
        {
            remappedValue = sourceValue;
            detail = null;

            // 1. source値 → ポート名
            var portName = srcInfo.GetPortNameByRemapValue(sourceValue);
            // Example: source names [P1,P2] with remap [3,5] and destination names [P2,P1] with
            // remap [7,9]. Value 5 is at position 1, which is name P2, which is destination
            // position 0, so the result is 7.
            if (portName != null)
            {
                // 2. ポート名 → dest値
                var destValue = dstInfo.GetRemapValueByPortName(portName);
                if (destValue >= 0)
                {
                    remappedValue = destValue;
                    detail = string.Format(System.Globalization.CultureInfo.InvariantCulture, TM_Text.MigrationDetailPortRemapped, portName, sourceValue, destValue);
                    return true;
                }

                // ポートがdest側に存在しない → defaultにフォールバック
                detail = string.Format(System.Globalization.CultureInfo.InvariantCulture, TM_Text.MigrationDetailPortNotOnTarget, portName);
                // This is the only path that returns false: the name is known but missing on the
                // destination, so a boxed int default is used, otherwise the destination's
                // DisabledPortSentinel.
                remappedValue = dstDefaultValue is int intVal ? intVal : dstInfo.DisabledPortSentinel;
                return false;
            }

            // ポート名解決できない場合: CPUポートの特別処理
            if (sourceValue == srcInfo.CpuPortIdx && srcInfo.UseCpuVlan)
            {
                // This check is reached only when the value has no port name. The value is
                // compared with the source CpuPortIdx and, when the source uses a CPU VLAN,
                // becomes the destination CpuPortIdx whatever the destination's own UseCpuVlan is.
                remappedValue = dstInfo.CpuPortIdx;
                detail = string.Format(System.Globalization.CultureInfo.InvariantCulture, TM_Text.MigrationDetailCpuPortRemapped, sourceValue, dstInfo.CpuPortIdx);
                return true;
            }

            // センチネル値 or リマップテーブル外値: defaultにフォールバック
            remappedValue = dstDefaultValue is int defInt ? defInt : dstInfo.DisabledPortSentinel;
            // Any other unresolved value, such as a sentinel or a number outside the remap table,
            // still counts as success and takes the destination default or sentinel.
            detail = string.Format(System.Globalization.CultureInfo.InvariantCulture, TM_Text.MigrationDetailPortSentinelMapped, sourceValue, remappedValue);
            return true;
        }

        /// <summary>MultiBoolsのポートリマップ: 要素名（ポート名）でマッチング</summary>
        public static MultiBools RemapMultiBools(
            MultiBools sourceFileValue,
            MultiBools sourceDefaultValue,
            MultiBools destDefaultValue,
            string configKey, string propertyName,
            out List<MigrationReportEntry> reports)
        {
            reports = new List<MigrationReportEntry>();

            // Without a file value or a destination layout there is nothing to rebuild, so the
            // source value passes through with no report entries.
            if (sourceFileValue == null || destDefaultValue == null)
                return sourceFileValue;

            // The result starts from the destination default, so its element count and names
            // follow the destination; elements not assigned below keep the values they were
            // constructed with.
            var result = new MultiBools(destDefaultValue);

            for (var destIdx = 0; destIdx < result.Count; destIdx++)
            {
                var elementName = result[destIdx].Name;
                // Unnamed elements, and any element when the source default is missing, fall back
                // to copying by position, and only for positions the file value has.
                if (string.IsNullOrEmpty(elementName))
                {
                    if (destIdx < sourceFileValue.Count)
                        result[destIdx].Value = sourceFileValue[destIdx].Value;
                    continue;
                }

                if (sourceDefaultValue == null)
                {
                    if (destIdx < sourceFileValue.Count)
                        result[destIdx].Value = sourceFileValue[destIdx].Value;
                    continue;
                }

                // The source default supplies the names for the file value's positions. Example:
                // source default [P1,P2,P3], file values [true,false,true] and destination [P3,P4]
                // give P3 the value true from position 2. P4 keeps its default with an Info entry,
                // and P1 and P2 get dropped warnings.
                var srcIdx = FindIndexByName(sourceDefaultValue, elementName);
                if (srcIdx >= 0 && srcIdx < sourceFileValue.Count)
                {
                    result[destIdx].Value = sourceFileValue[srcIdx].Value;
                }
                else
                {
                    // A name absent from the source default, or found at a position the file value
                    // lacks, keeps the destination default.
                    reports.Add(MigrationReportEntry.Info(configKey, propertyName,
                        string.Format(System.Globalization.CultureInfo.InvariantCulture, TM_Text.MigrationDetailPortElementDefault, elementName)));
                }
            }

            // Runs after the element loop, so Info entries come before Warning entries in reports.
            ReportDroppedSourceElements(sourceDefaultValue, destDefaultValue, configKey, propertyName, reports,
                (mb, name) => FindIndexByName(mb, name));

            return result;
        }

        /// <summary>MultiEnumsのポートリマップ: 要素名（ポート名）でマッチング</summary>
        public static MultiEnums RemapMultiEnums(
            MultiEnums sourceFileValue,
            MultiEnums sourceDefaultValue,
            MultiEnums destDefaultValue,
            string configKey, string propertyName,
            out List<MigrationReportEntry> reports)
        {
            reports = new List<MigrationReportEntry>();

            // Same steps as RemapMultiBools, applied to MultiEnums values.
            if (sourceFileValue == null || destDefaultValue == null)
                return sourceFileValue;

            var result = new MultiEnums(destDefaultValue);

            for (var destIdx = 0; destIdx < result.Count; destIdx++)
            {
                var elementName = result[destIdx].Name;
                if (string.IsNullOrEmpty(elementName))
                {
                    if (destIdx < sourceFileValue.Count)
                        result[destIdx].Value = sourceFileValue[destIdx].Value;
                    continue;
                }

                if (sourceDefaultValue == null)
                {
                    if (destIdx < sourceFileValue.Count)
                        result[destIdx].Value = sourceFileValue[destIdx].Value;
                    continue;
                }

                var srcIdx = FindIndexByNameEnum(sourceDefaultValue, elementName);
                if (srcIdx >= 0 && srcIdx < sourceFileValue.Count)
                {
                    result[destIdx].Value = sourceFileValue[srcIdx].Value;
                }
                else
                {
                    reports.Add(MigrationReportEntry.Info(configKey, propertyName,
                        string.Format(System.Globalization.CultureInfo.InvariantCulture, TM_Text.MigrationDetailPortElementDefault, elementName)));
                }
            }

            ReportDroppedSourceEnumElements(sourceDefaultValue, destDefaultValue, configKey, propertyName, reports);

            return result;
        }

        private static void ReportDroppedSourceElements(
            MultiBools sourceDefault, MultiBools destDefault,
            string configKey, string propertyName,
            List<MigrationReportEntry> reports,
            Func<MultiBools, string, int> findByName)
        {
            // No source default means no names to compare, so nothing is reported.
            if (sourceDefault == null) return;

            for (var srcIdx = 0; srcIdx < sourceDefault.Count; srcIdx++)
            {
                var elementName = sourceDefault[srcIdx].Name;
                if (string.IsNullOrEmpty(elementName)) continue;

                // Only a named source element that no destination element matches, compared
                // case-insensitively, produces a Warning.
                if (findByName(destDefault, elementName) < 0)
                {
                    reports.Add(MigrationReportEntry.Warning(configKey, propertyName,
                        string.Format(System.Globalization.CultureInfo.InvariantCulture, TM_Text.MigrationDetailPortElementDropped, elementName)));
                }
            }
        }

        /// <summary>
        /// Same check as ReportDroppedSourceElements, with the enum lookup called directly.
        /// </summary>
        private static void ReportDroppedSourceEnumElements(
            MultiEnums sourceDefault, MultiEnums destDefault,
            string configKey, string propertyName,
            List<MigrationReportEntry> reports)
        {
            if (sourceDefault == null) return;

            for (var srcIdx = 0; srcIdx < sourceDefault.Count; srcIdx++)
            {
                var elementName = sourceDefault[srcIdx].Name;
                if (string.IsNullOrEmpty(elementName)) continue;

                if (FindIndexByNameEnum(destDefault, elementName) < 0)
                {
                    reports.Add(MigrationReportEntry.Warning(configKey, propertyName,
                        string.Format(System.Globalization.CultureInfo.InvariantCulture, TM_Text.MigrationDetailPortElementDropped, elementName)));
                }
            }
        }

        private static int FindIndexByName(MultiBools multiBools, string name)
        {
            // Case-insensitive ordinal comparison in which the first match wins; a null input or
            // no match gives -1.
            if (multiBools == null) return -1;
            for (var i = 0; i < multiBools.Count; i++)
                if (string.Equals(multiBools[i].Name, name, StringComparison.OrdinalIgnoreCase))
                    return i;
            return -1;
        }

        private static int FindIndexByNameEnum(MultiEnums multiEnums, string name)
        {
            // Same lookup as FindIndexByName, for MultiEnums.
            if (multiEnums == null) return -1;
            for (var i = 0; i < multiEnums.Count; i++)
                if (string.Equals(multiEnums[i].Name, name, StringComparison.OrdinalIgnoreCase))
                    return i;
            return -1;
        }
    }
}
