
/*
 * Same layout as the Ring16 creator but with the V54 ring config. GetConfigs appends a
 * RingIxnerenConfigV54 and a RingIxnerenIdxStatus, each with Index set to Idx, after the base
 * entries. SetConfigRW binds their fields to PgmRingBb and PgmRingStatus16 items at that Idx, and
 * any other type goes to the base.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Always adds a RingIxnerenConfigV54 and an index status entry, both carrying Idx.
    /// </summary>
    public class CfgCreatorRing16V44 : CfgCreatorIndex
    {
        public CfgCreatorRing16V44(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> l = base.GetConfigs();
            RingIxnerenConfigV54 rc = new RingIxnerenConfigV54();
            rc.Index = Idx;
            l.Add(rc);

            RingIxnerenIdxStatus rs = new RingIxnerenIdxStatus();
            rs.Index = Idx;
            l.Add(rs);

            return l;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(RingIxnerenConfigV54)))
            {
                // There is no Enabled field bound here; selector 0 is not used, and selector 3
                // carries Version instead.
                RingIxnerenConfigV54 c2 = (RingIxnerenConfigV54)c;
                // Version uses PgmRingBb selector 3; Master and RingId use 1 and 2 at Idx.
                SetCfgRW(() => c2.Version, new PgmRingBb(Idx, 3));
                SetCfgRW(() => c2.Master, new PgmRingBb(Idx, 1));
                SetCfgRW(() => c2.RingId, new PgmRingBb(Idx, 2));
            }
            else if (c.GetType().Equals(typeof(RingIxnerenIdxStatus)))
            {
                // The status binding is the same as in the Ring16 creator: one PgmRingStatus16 per
                // Idx.
                RingIxnerenIdxStatus c2 = (RingIxnerenIdxStatus)c;
                SetCfgRW(() => c2.Status, new PgmRingStatus16(Idx));
            }
            else {
                base.SetConfigRW(c);
            }
            
        }
    }
}
