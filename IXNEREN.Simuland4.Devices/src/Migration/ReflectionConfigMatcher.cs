/*
 * Pairs the configuration objects of a source and a destination device by runtime type, in three
 * passes of decreasing strictness. The first pass needs identical types, the second needs one type
 * deriving from the other, and the third needs a shared ancestor more specific than the generic
 * config bases. Port-keyed and index-keyed configs must also agree on port name or index. Matched
 * configs are removed from working pools so later passes do not see them, and whatever remains is
 * reported as source-only or destination-only.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices.Migration
{
    public class ReflectionConfigMatcher : IConfigMatcher
    {
        public IReadOnlyList<ConfigMatch> FindMatches(
            IReadOnlyList<BaseConfig> sourceConfigs,
            IReadOnlyList<BaseConfig> destConfigs)
        {
            var matches = new List<ConfigMatch>();
            // The pools are copies of the input lists, so removing matched configs leaves the
            // caller's lists untouched.
            var srcPool = new List<BaseConfig>(sourceConfigs);
            var dstPool = new List<BaseConfig>(destConfigs);

            // Pass 1: 型+ポート名/インデックス完全一致
            MatchExactKeys(srcPool, dstPool, matches);

            // Pass 2: 継承関係一致（一方が他方を継承）
            MatchByInheritance(srcPool, dstPool, matches);

            // Pass 3: 共通祖先一致
            MatchByCommonAncestor(srcPool, dstPool, matches);

            // Pass 4: マッチしなかったものはSourceOnly/DestOnlyとして追加
            foreach (var s in srcPool)
            {
                // Leftovers are appended after all matched pairs, source-only before
                // destination-only.
                matches.Add(ConfigMatch.SourceOnly(s));
            }
            foreach (var d in dstPool)
            {
                matches.Add(ConfigMatch.DestOnly(d));
            }

            return matches;
        }

        private void MatchExactKeys(
            List<BaseConfig> srcPool,
            List<BaseConfig> dstPool,
            List<ConfigMatch> results)
        {
            var matched = new List<(BaseConfig src, BaseConfig dst)>();

            // Iterates a snapshot because matched configs are removed from srcPool inside the
            // loop, which a foreach over the list itself would not allow. Sources are handled in
            // input order, each taking the first suitable destination, so earlier sources win
            // contested candidates.
            foreach (var src in srcPool.ToArray())
            {
                var dst = FindBestExactMatch(src, dstPool);
                if (dst != null)
                {
                    matched.Add((src, dst));
                    results.Add(ConfigMatch.Exact(src, dst));
                    srcPool.Remove(src);
                    dstPool.Remove(dst);
                }
            }
        }

        private void MatchByInheritance(
            List<BaseConfig> srcPool,
            List<BaseConfig> dstPool,
            List<ConfigMatch> results)
        {
            foreach (var src in srcPool.ToArray())
            {
                var dst = FindBestInheritanceMatch(src, dstPool);
                if (dst != null)
                {
                    var srcType = src.GetType();
                    var dstType = dst.GetType();

                    // 派生クラス → 基底クラス方向の一致
                    MatchType matchType;
                    Type ancestor;

                    // The direction decides the match type: when the destination type derives from
                    // the source type, the source type is the recorded ancestor; otherwise the
                    // destination type is.
                    if (TypeHierarchy.IsDescendantOf(dstType, srcType))
                    {
                        matchType = MatchType.DestInheritsSource;
                        ancestor = srcType;
                    }
                    else if (TypeHierarchy.IsDescendantOf(srcType, dstType))
                    {
                        matchType = MatchType.SourceInheritsDest;
                        ancestor = dstType;
                    }
                    else
                    {
                        continue;
                    }

                    results.Add(ConfigMatch.Inherited(src, dst, ancestor, matchType));
                    srcPool.Remove(src);
                    dstPool.Remove(dst);
                }
            }
        }

        private void MatchByCommonAncestor(
            List<BaseConfig> srcPool,
            List<BaseConfig> dstPool,
            List<ConfigMatch> results)
        {
            foreach (var src in srcPool.ToArray())
            {
                var dst = FindBestAncestorMatch(src, dstPool);
                if (dst != null)
                {
                    // Computed again from the two runtime types for the result, since
                    // FindBestAncestorMatch returns only the config.
                    var ancestor = TypeHierarchy.FindCommonAncestor(
                        src.GetType(), dst.GetType());
                    results.Add(ConfigMatch.Inherited(src, dst, ancestor, MatchType.CommonAncestor));
                    srcPool.Remove(src);
                    dstPool.Remove(dst);
                }
            }
        }

        /// <summary>型完全一致かつポート名/インデックスが一致する候補を探す</summary>
        private BaseConfig FindBestExactMatch(BaseConfig src, List<BaseConfig> candidates)
        {
            // Port-keyed configs are checked first, so a config implementing both interfaces is
            // matched on port name, using ordinal, case-sensitive string equality. A config with
            // neither key matches the first candidate of the same type.
            var srcType = src.GetType();
            // インデックス・ポート名を持つConfigはそこが一致している必要がある
            if (src is IPortConfig srcPort)
            {
                return candidates.FirstOrDefault(c =>
                    c.GetType() == srcType &&
                    c is IPortConfig dstPort &&
                    dstPort.PortName == srcPort.PortName);
            }
            if (src is IIndexConfig srcIdx)
            {
                return candidates.FirstOrDefault(c =>
                    c.GetType() == srcType &&
                    c is IIndexConfig dstIdx &&
                    dstIdx.Index == srcIdx.Index);
            }
            // それ以外のConfigは型名が同じならOK
            return candidates.FirstOrDefault(c => c.GetType() == srcType);
        }

        /// <summary>継承関係にある候補を探す（ポート名/インデックス一致条件付き）</summary>
        private BaseConfig FindBestInheritanceMatch(BaseConfig src, List<BaseConfig> candidates)
        {
            // Returns the first candidate in pool order that is a strict subclass or superclass of
            // the source and passes AreIndexCompatible; nearer relatives are not preferred.
            var srcType = src.GetType();
            foreach (var c in candidates)
            {
                var dstType = c.GetType();
                if ((TypeHierarchy.IsDescendantOf(dstType, srcType) ||
                     TypeHierarchy.IsDescendantOf(srcType, dstType))
                    && AreIndexCompatible(src, c))
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>共通祖先を共有する候補を探す（ポート名/インデックス一致条件付き）</summary>
        private BaseConfig FindBestAncestorMatch(BaseConfig src, List<BaseConfig> candidates)
        {
            // Among compatible candidates with a meaningful shared ancestor, picks the one whose
            // chain length plus the source's is smallest, keeping the earlier one on ties.
            // Example: a source chain of 3 and candidates with chains of 4 and 3 give sums of 7
            // and 6, so the second candidate is chosen.
            var srcType = src.GetType();
            BaseConfig best = null;
            int bestShared = int.MaxValue;  // 継承階層の深さの合計が小さいほど良い

            foreach (var c in candidates)
            {
                if (!AreIndexCompatible(src, c)) continue;

                if (TypeHierarchy.ShareMeaningfulAncestor(srcType, c.GetType()))
                {
                    var ancestor = TypeHierarchy.FindCommonAncestor(srcType, c.GetType());
                    var sharedDepth = TypeHierarchy.GetInheritanceChain(srcType).Count +
                                     TypeHierarchy.GetInheritanceChain(c.GetType()).Count;
                    if (sharedDepth < bestShared)
                    {
                        bestShared = sharedDepth;
                        best = c;
                    }
                }
            }

            return best;
        }

        /// <summary>ポート名またはインデックスの一致をチェックする</summary>
        private static bool AreIndexCompatible(BaseConfig a, BaseConfig b)
        {
            if (a is IPortConfig portA && b is IPortConfig portB)
                return portA.PortName == portB.PortName;
            if (a is IIndexConfig idxA && b is IIndexConfig idxB)
                return idxA.Index == idxB.Index;
            // When only one side is keyed by port or index the two are incompatible. A port-keyed
            // config paired with an index-keyed one sets both flags and is treated as compatible.
            bool aHasIndex = a is IPortConfig || a is IIndexConfig;
            bool bHasIndex = b is IPortConfig || b is IIndexConfig;
            if (aHasIndex != bHasIndex) return false;
            return true; // どちらもインデックスなし
        }
    }
}
