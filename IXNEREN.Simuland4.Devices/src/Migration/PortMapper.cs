/*
 * Builds a PortMapping between two switches by pairing ports with equal names. It also lists
 * source-only and destination-only names and captures each side's remap table and CPU settings as
 * PortInfo for later value remapping.
 */
using System.Linq;

namespace IXNEREN.Simuland4.Devices.Migration
{
    /// <summary>
    /// ポートの対応表（PortMapping）を作成する。
    /// ポート名で突き合わせ、差分（ドロップ／新規）も計算する。
    /// </summary>
    public class PortMapper : IPortMapper
    {
        public PortMapping CreateMapping(DeviceIxnerenSwitch source, DeviceIxnerenSwitch dest)
        {
            // ポート数・機能に違いがあって一致しなくても、マイグレーションを実施可能
            if (source == null || dest == null)
            {
                // This mapping has empty lists and no PortInfo on either side.
                return new PortMapping(
                    new System.Collections.Generic.Dictionary<int, int>(),
                    System.Array.Empty<string>(),
                    System.Array.Empty<string>());
            }

            var srcNames = source.PortNamesPublic ?? System.Array.Empty<string>();
            var dstNames = dest.PortNamesPublic ?? System.Array.Empty<string>();

            // dest各ポート → src対応ポートのインデックスを計算
            var indexMap = new System.Collections.Generic.Dictionary<int, int>();
            for (var d = 0; d < dstNames.Length; d++)
            {
                // Exact, case-sensitive name match, and every destination index gets an entry,
                // with -1 when unmatched. Example: source [A,B,C] and dest [B,D] give {0:1, 1:-1},
                // dropped [A,C] and new [D].
                var s = System.Array.IndexOf(srcNames, dstNames[d]);
                indexMap[d] = s;
            }

            // 差分
            var dropped = srcNames.Where(n => !dstNames.Contains(n)).ToList();
            var newPorts = dstNames.Where(n => !srcNames.Contains(n)).ToList();

            var srcInfo = new PortInfo(srcNames, source.PortRemapPublic ?? System.Array.Empty<int>(),
                source.CpuPortIdxPublic, source.UseUNIPublic, source.UseCpuVlanPublic);
            var dstInfo = new PortInfo(dstNames, dest.PortRemapPublic ?? System.Array.Empty<int>(),
                dest.CpuPortIdxPublic, dest.UseUNIPublic, dest.UseCpuVlanPublic);

            return new PortMapping(indexMap, dropped, newPorts, srcInfo, dstInfo);
        }
    }
}
