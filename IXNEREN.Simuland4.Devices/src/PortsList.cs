/*
 * Builds the ordered list of per-port groups that the rest of the code enumerates or indexes by
 * position. One constructor makes name-only groups with no configuration. The other finds each
 * distinct port index in a configuration list and pairs each index, by position, with a supplied
 * name.
 */
namespace IXNEREN.Simuland4.Devices
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public class PortsList : IEnumerable<PortAllGroup>
    {
        /// <summary>
        /// Distinct port indexes in first-seen order. It stays null after the name-only
        /// constructor.
        /// </summary>
        protected int[] PortIndexes;

        private List<PortAllGroup> Groups = new List<PortAllGroup>();

        /// <summary>
        /// Groups get positions 0, 1, 2… as their indexes and a null configuration list. pnames is
        /// enumerated once per ElementAt call.
        /// </summary>
        public PortsList(IEnumerable<string> pnames)
        {
            Count = pnames.Count();
            if (Count == 0) return;

            for (var idx = 0; idx < Count; ++idx)
            {
                var grp = new PortAllGroup(idx, null);
                grp.PortName = pnames.ElementAt(idx);
                Groups.Add(grp);
            }
        }

        /// <summary>
        /// Requires totalPorts to be no larger than both the number of distinct port indexes and
        /// the length of pnames, or the loop below throws IndexOutOfRangeException.
        /// </summary>
        public PortsList(int totalPorts, List<BaseConfig> cfg, string[] pnames)
        {
            Count = totalPorts;

            var pidx = new List<int>();

            if (cfg.OfType<IPortConfig>().Count() > 0)
            {
                foreach (var pc in cfg.OfType<IPortConfig>())
                {
                    // Keeps first-seen order, not sorted order. For example, entries for ports 2,
                    // 0, 2, 1 give PortIndexes [2, 0, 1].
                    if (!pidx.Contains(pc.PortIndex)) pidx.Add(pc.PortIndex);
                }
            }

            // With no port-level entries the list is empty whatever totalPorts says.
            if (pidx.Count == 0 && Count > 0) Count = 0;
            PortIndexes = pidx.ToArray();
            if (PortIndexes.Length == 0) return;

            for (var idx = 0; idx < Count; ++idx)
            {
                // Position and port index can differ. With PortIndexes [2, 0, 1], group 0 covers
                // port 2 and takes pnames[0].
                var grp = new PortAllGroup(PortIndexes[idx], cfg);
                grp.PortName = pnames[idx];
                Groups.Add(grp);
            }
        }

        /// <summary>
        /// Out-of-range positions at or above the end return null. A negative idx still throws from
        /// List.
        /// </summary>
        public PortAllGroup this[int idx] => (idx >= Groups.Count) ? null : Groups[idx];

        public int Count { get; private set; }

        public IEnumerator<PortAllGroup> GetEnumerator()
        {
            foreach (var grp in Groups) yield return grp;
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
