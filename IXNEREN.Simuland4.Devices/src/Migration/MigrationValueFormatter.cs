/*
 * Builds the display text for a migration report. A config's label is made from the translated
 * names of the tree groups that contain its type, its translated key, and any port name or
 * one-based index. A value's text uses comma-separated name=value lists for MultiBools and
 * MultiEnums and translated names for enums. Group names come from a recursive walk of
 * CfgTree.Tree that matches tree keys against the config's runtime type by reflection.
 */
using System;
using IXNEREN.Simuland4.Devices.Resources;
using IXNEREN.Translates;

namespace IXNEREN.Simuland4.Devices.Migration
{
    /// <summary>
    /// 移行レポート表示用のConfigキー／Enum値の変換。
    /// </summary>
    public static class MigrationValueFormatter
    {
        public static string FormatConfigDisplayName(IKey config)
        {
            var groupPath = ResolveGroupPath(config.GetType());
            var keyDisplay = CfgTranslate.Config(config);
            var label = groupPath != null ? string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} > {1}", groupPath, keyDisplay) : keyDisplay;
            // A port config with a non-null PortName gets the port suffix before the IndexConfig
            // case is checked; an index is shown one-based, so Index 0 appears as [1].
            if (config is IPortConfig pc && pc.PortName != null)
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} [{1}]", label, pc.PortName);
            if (config is IndexConfig ic)
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} [{1}]", label, ic.Index + 1);
            return label;
        }

        // Config型のCfgTree階層上のグループパスを取得し、日本語名に翻訳して返す
        private static string ResolveGroupPath(Type configType)
        {
            var groups = new System.Collections.Generic.List<string>();
            if (!FindGroupPath(configType, CfgTree.Tree, groups))
                return null;
            // Null comes back both when no tree key matches the type and when the match sits at
            // the top level, so the label is then just the translated key.
            if (groups.Count <= 0) return null;
            return string.Join(" > ", groups);
        }

        /// <summary>
        /// Depth-first search that returns true once a key, resolved as
        /// IXNEREN.Simuland4.Devices.&lt;Key&gt; in assembly DevicesIxneren, names a type
        /// assignable from configType. Example: a leaf key under group G1 inside group G2 yields
        /// groups [G2, G1], because each enclosing group inserts its key at the front as the
        /// recursion unwinds.
        /// </summary>
        private static bool FindGroupPath(Type configType, System.Collections.Generic.List<CfgTreeItem> items, System.Collections.Generic.List<string> groups)
        {
            if (items == null) return false;
            foreach (var item in items)
            {
                if (item.Group != null && item.Group.Count > 0)
                {
                    if (FindGroupPath(configType, item.Group, groups))
                    {
                        groups.Insert(0, TranslateGroupKey(item.Key));
                        return true;
                    }
                    // A group's own key is tested as a type only after its children fail, and a
                    // match here adds no group name for this level.
                    var type = System.Type.GetType("IXNEREN.Simuland4.Devices." + item.Key + ", DevicesIxneren");
                    if (type != null && type.IsAssignableFrom(configType))
                        return true;
                }
                else
                {
                    var type = System.Type.GetType("IXNEREN.Simuland4.Devices." + item.Key + ", DevicesIxneren");
                    if (type != null && type.IsAssignableFrom(configType))
                        return true;
                }
            }
            return false;
        }

        private static string TranslateGroupKey(string key)
        {
            return TM_Text.ResourceManager.GetString(key) ?? Translate.GetConfigString(key) ?? key;
        }

        /// <summary>
        /// 値を表示用文字列に変換する。MultiBools/MultiEnumsは要素名付き、Enum型はTranslate.GetEnumStringで日本語化。
        /// </summary>
        public static string Format(object value)
        {
            if (value == null) return "";
            if (value is MultiBools mb) return FormatMultiBools(mb);
            if (value is MultiEnums me) return FormatMultiEnums(me);
            if (value is Enum e) return Translate.GetEnumString(e);
            return value.ToString();
        }

        private static string FormatMultiBools(MultiBools mb)
        {
            if (mb.Count == 0) return "";
            var parts = new string[mb.Count];
            for (var i = 0; i < mb.Count; i++)
            {
                var name = mb[i].Name;
                var val = mb[i].Value ? "1" : "0";
                // Example: an element (P1, true) followed by an unnamed false element gives "P1=1,
                // 0".
                parts[i] = name != null ? string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}={1}", name, val) : val;
            }
            return string.Join(", ", parts);
        }

        private static string FormatMultiEnums(MultiEnums me)
        {
            if (me.Count == 0) return "";
            var parts = new string[me.Count];
            for (var i = 0; i < me.Count; i++)
            {
                var name = me[i].Name;
                // A null element value is shown as "?".
                var val = me[i].Value != null ? Translate.GetEnumString(me[i].Value) : (me[i].Value?.ToString() ?? "?");
                parts[i] = name != null ? string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}={1}", name, val) : val;
            }
            return string.Join(", ", parts);
        }
    }
}
