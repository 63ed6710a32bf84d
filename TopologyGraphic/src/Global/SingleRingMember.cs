/*
 * Behaves exactly like MultiRingMember; only its runtime type differs, and the manager tests that
 * type exactly to choose single-ring placement.
 */
using IXNEREN.Share;
using ShareIxneren.Interfaces;

namespace TopologyGraphic.Global
{
    class SingleRingMember : MultiRingMember
    {
        #region Constructor
        public SingleRingMember() : base()
        {

        }
        #endregion
    }
}
