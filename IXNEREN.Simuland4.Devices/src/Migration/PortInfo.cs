/*
 * Immutable description of one switch's ports. It holds two parallel arrays, port names and remap
 * values, indexed by port position, plus CPU port settings. Lookups translate between a remap
 * value and a port name through that shared position.
 */
namespace IXNEREN.Simuland4.Devices.Migration
{
    /// <summary>
    /// ポート情報（ポート名の列挙、ポートインデックスとリマップ値の対応、CPUポート特性）をまとめたデータ型。
    /// ポートマッピングの計算に使用する。
    /// </summary>
    public class PortInfo
    {
        public PortInfo(string[] portNames, int[] portRemap, int cpuPortIdx, bool useUNI, bool useCpuVlan)
        {
            PortNames = portNames ?? System.Array.Empty<string>();
            PortRemap = portRemap ?? System.Array.Empty<int>();
            CpuPortIdx = cpuPortIdx;
            UseUNI = useUNI;
            UseCpuVlan = useCpuVlan;
        }

        public string[] PortNames { get; }
        public int[] PortRemap { get; }

        /// <summary>CPUポートのインデックス</summary>
        public int CpuPortIdx { get; }
        public bool UseUNI { get; }

        /// <summary>CPUポートにVLANを設定するか</summary>
        public bool UseCpuVlan { get; }

        /// <summary>UseUNI=false時は15、UseUNI=true時は255</summary>
        public int DisabledPortSentinel => UseUNI ? 255 : 15;

        public int FindPortIndexByRemapValue(int remapValue)
        {
            // Returns -1 when the value is absent, and the first position when the value repeats.
            return System.Array.IndexOf(PortRemap, remapValue);
        }

        public string GetPortNameByRemapValue(int remapValue)
        {
            var idx = FindPortIndexByRemapValue(remapValue);
            return (idx >= 0 && idx < PortNames.Length) ? PortNames[idx] : null;
        }

        public int GetRemapValueByPortName(string portName)
        {
            // Names match case-insensitively; -1 comes back when the name is unknown or when its
            // position lies beyond the remap array, which can be shorter because both arrays are
            // taken as given.
            var idx = System.Array.FindIndex(PortNames, n => System.StringComparer.OrdinalIgnoreCase.Equals(n, portName));
            return (idx >= 0 && idx < PortRemap.Length) ? PortRemap[idx] : -1;
        }
    }
}
