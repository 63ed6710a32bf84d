/*
 * Holds per-ring status items in a set addressed by ring index. Each item maps a ring's enable
 * flag, ID, version, master flag and state to SNMP columns in one table row.
 */
using IXNEREN.Devices;
using ShareIxneren.Devices;
using System;
using System.Collections.Generic;
using System.Linq;
using IXNEREN.Simuland4.SnmpSharpNet;

namespace IXNEREN.Simuland4.Devices
{
    public class RingStatusCollection : HashSet<RingStatusItem>
    {
        public void AddRange(IEnumerable<RingStatusItem> rings)
        {
            foreach (var ring in rings)
            {
                Add(ring);
            }
        }

        public RingStatusItem this[int ringIdx]
        {
            // Each lookup scans the whole set; SingleOrDefault returns null for an unknown index
            // and throws if two items share it. Assigning null to the indexer only removes the
            // matching item.
            get { return this.SingleOrDefault(ring => object.Equals(ring.RingIdx, ringIdx)); }
            // The setter replaces any item carrying the same RingIdx with the assigned item.
            set { RemoveWhere(ring => object.Equals(ring.RingIdx, ringIdx)); if (value != null) Add(value); }
        }
    }

    public class RingStatusItem : StatusItemBase
    {
        private static readonly string _oidBase_ringEntry = _oidBase + "." + "1.4.2.1";

        public RingStatusItem(int ringIdx)
        {
            RingIdx = ringIdx;

            // The columns run from 2 to 6 in row ringIdx but are not assigned in property order:
            // IsMaster is column 3 and ID is column 4.
            Enable  = new RWItem<bool>()        { Oid = new Oid(_oidBase_ringEntry + "." + 2 + "." + ringIdx)};
            ID      = new RWItem<int>()         { Oid = new Oid(_oidBase_ringEntry + "." + 4 + "." + ringIdx)};
            Version = new RWItem<int>()         { Oid = new Oid(_oidBase_ringEntry + "." + 6 + "." + ringIdx)};
            IsMaster= new RWItem<bool>()        { Oid = new Oid(_oidBase_ringEntry + "." + 3 + "." + ringIdx)};
            State   = new RWItem<RingState>()   { Oid = new Oid(_oidBase_ringEntry + "." + 5 + "." + ringIdx)};
        }
        /// <summary>
        /// RingIdx is fixed at construction, so an item's key cannot change while the indexer
        /// matches on it.
        /// </summary>
        public int                  RingIdx { get; private set; }

        public RWItem<bool>         Enable  { get; set; }
        public RWItem<int>          ID      { get; set; }
        public RWItem<int>          Version { get; set; }
        public RWItem<bool>         IsMaster{ get; set; }
        public RWItem<RingState>    State   { get; set; }
    }
}
