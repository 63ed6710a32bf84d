/*
 * Tracks the rings a device belongs to and raises the base join or leave event only when that set
 * really changes. A ring counts as already present when both its RingID and RingVersion match an
 * entry, so the same ID with another version is kept as a separate ring. The list is updated
 * before the base event fires, so handlers see Rings already including the joined ring or
 * excluding the left one.
 */
using IXNEREN.Share;
using System.Collections.Generic;
using System.Linq;

namespace TopologyGraphic.Global
{
    class MultiRingMember : RingMember
    {
        #region Constructor

        public MultiRingMember()
        {
            Rings = new List<IxnerenRing>();
        }

        /// <summary>
        /// Adds straight to the list, so no duplicate check runs and no join event is raised for
        /// this initial ring.
        /// </summary>
        public MultiRingMember(IxnerenRing ixnerenRing) : this()
        {
            _rings.Add(ixnerenRing);
        }

        /// <summary>
        /// Same as the single-ring constructor: every array entry is stored as given, duplicates
        /// included, with no events.
        /// </summary>
        public MultiRingMember(IxnerenRing[] ixnerenRings) : this()
        {
            _rings.AddRange(ixnerenRings);
        }

        #endregion

        #region Public Properties

        public IEnumerable<IxnerenRing> Rings
        {
            get
            {
                return _rings;
            }
            private set
            {
                // The only caller is the parameterless constructor, which passes a List, so the
                // cast holds there.
                _rings = (List<IxnerenRing>)value;
            }
        }

        #endregion

        #region Internal Methods
        internal override bool AddRing(IxnerenRing ixnerenRing)
        {
            bool alreadyExists = _rings.Any(x => object.Equals(x.RingID, ixnerenRing.RingID) && object.Equals(x.RingVersion, ixnerenRing.RingVersion));
            if(alreadyExists == false)
            {
                _rings.Add(ixnerenRing);

                // Raised only for a ring that was new; the base return value is ignored and true
                // is returned instead.
                base.AddRing(ixnerenRing);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Each ring goes through the overriding AddRing, so duplicates are skipped and one join
        /// event fires per new ring; the per-ring results are discarded.
        /// </summary>
        internal void AddRing(IEnumerable<IxnerenRing> ixnerenRings)
        {
            foreach (var ixnerenRing in ixnerenRings)
                AddRing(ixnerenRing);
        }

        internal override bool RemoveRing(IxnerenRing ixnerenRing)
        {
            IxnerenRing foundIxnerenRing = _rings.FirstOrDefault(x => object.Equals(x.RingID, ixnerenRing.RingID) && object.Equals(x.RingVersion, ixnerenRing.RingVersion));
            // When nothing matches, foundIxnerenRing is null and Remove returns false, so no leave
            // event is raised.
            if(_rings.Remove(foundIxnerenRing))
            {
                // The caller's instance, not the stored match, is passed on to the leave event.
                base.RemoveRing(ixnerenRing);
                return true;
            }
            return false;
        }
        #endregion


        #region Variables
        List<IxnerenRing> _rings;
        #endregion
    }
}
