
/*
 * Lists a RingIxnerenConfigV54 with Index set to Idx, plus an optional RingIxnerenIdxStatus, and
 * SetConfigRW binds both to ring commands for that Idx. The status branch is the same as in
 * CfgCreatorRing10.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Like CfgCreatorRing10 but builds RingIxnerenConfigV54, which has Version instead of Enabled.
    /// </summary>
    public class CfgCreatorRing10V54 : CfgCreatorIndex
    {
        /// <summary>
        /// When true, GetConfigs also lists a RingIxnerenIdxStatus; the one-argument constructor
        /// sets it to false.
        /// </summary>
        private bool useStatus;

        public CfgCreatorRing10V54(int idx, bool withStatus) : base(idx)
        {
            this.useStatus = withStatus;
        }

        public CfgCreatorRing10V54(int idx) : this(idx, false)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> l = base.GetConfigs();
            RingIxnerenConfigV54 rc = new RingIxnerenConfigV54();
            rc.Index = Idx;

            l.Add(rc);
            if (useStatus)
            {
                RingIxnerenIdxStatus rs = new RingIxnerenIdxStatus();
                rs.Index = Idx;
                l.Add(rs);
            }
            return l;
        }
        
        protected override void SetConfigRW(BaseConfig c)
        {
            // The type match is exact, so a plain RingIxnerenConfig handed in here is not bound by
            // this branch and goes to the base creator.
            if (c.GetType().Equals(typeof(RingIxnerenConfigV54)))
            {
                RingIxnerenConfigV54 c2 = (RingIxnerenConfigV54)c;
                // Version takes argument 3, while Master and RingId keep arguments 1 and 2 as in
                // the Enabled-based creator.
                SetCfgRW(() => c2.Version, new PgmRing10(Idx, 3));
                SetCfgRW(() => c2.Master, new PgmRing10(Idx, 1));
                SetCfgRW(() => c2.RingId, new PgmRing10(Idx, 2));
            }
            else if (c.GetType().Equals(typeof(RingIxnerenIdxStatus)))
            {
                RingIxnerenIdxStatus c2 = (RingIxnerenIdxStatus)c;
                SetCfgRW(() => c2.Status, new PgmRingStatus10(Idx));                
            }
            else {
                base.SetConfigRW(c);
            }
            
        }
    }
}
