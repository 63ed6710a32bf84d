/*
 * Read-only result of port matching. It pairs destination indices with source indices, lists the
 * ports present on only one side, and optionally carries both sides' PortInfo. The constructor
 * stores the given references as they are.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices.Migration
{
    /// <summary>
    /// source/destポート間の対応表。
    /// ポート名で突き合わせたインデックス対応と、ポート差分（ドロップ／新規）を持つ。
    /// </summary>
    public class PortMapping
    {
        /// <summary>
        /// Leaves SourcePortInfo and DestPortInfo null, as PortMapper does when either switch is
        /// null.
        /// </summary>
        public PortMapping(
            IReadOnlyDictionary<int, int> indexMap,
            IReadOnlyList<string> droppedSourcePorts,
            IReadOnlyList<string> newDestPorts)
            : this(indexMap, droppedSourcePorts, newDestPorts, null, null) { }

        public PortMapping(
            IReadOnlyDictionary<int, int> indexMap,
            IReadOnlyList<string> droppedSourcePorts,
            IReadOnlyList<string> newDestPorts,
            PortInfo sourcePortInfo,
            PortInfo destPortInfo)
        {
            IndexMap = indexMap;
            DroppedSourcePorts = droppedSourcePorts;
            NewDestPorts = newDestPorts;
            SourcePortInfo = sourcePortInfo;
            DestPortInfo = destPortInfo;
        }

        /// <summary>destポートインデックス → sourceポートインデックス</summary>
        public IReadOnlyDictionary<int, int> IndexMap { get; }

        /// <summary>source側にあるがdest側にはないポート名リスト</summary>
        public IReadOnlyList<string> DroppedSourcePorts { get; }

        /// <summary>dest側に新規追加されたポート名リスト</summary>
        public IReadOnlyList<string> NewDestPorts { get; }

        /// <summary>
        /// source側のポート情報。PortValueRemapperがリマップ計算に使用する。
        /// </summary>
        internal PortInfo SourcePortInfo { get; }

        /// <summary>
        /// dest側のポート情報。PortValueRemapperがリマップ計算に使用する。
        /// </summary>
        internal PortInfo DestPortInfo { get; }

        /// <summary>
        /// destポートに対応するsourceポートのインデックスを返す。対応がなければ-1。
        /// </summary>
        public int GetSourceIndex(int destIndex)
        {
            // -1 is returned both for an index absent from the map and for one stored as -1, which
            // PortMapper writes for unmatched destination ports.
            return IndexMap.TryGetValue(destIndex, out var srcIndex) ? srcIndex : -1;
        }

        /// <summary>
        /// True only when a non-negative source index is mapped.
        /// </summary>
        public bool HasSourcePort(int destIndex) => GetSourceIndex(destIndex) >= 0;
    }
}
