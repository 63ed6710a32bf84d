
/*
 * Supplies the indexed ring entries for one ring index. GetConfigs appends a RingIxnerenConfig and
 * a RingIxnerenIdxStatus, both stamped with Idx, after whatever the base list holds. SetConfigRW
 * later pairs each of their fields with a program item built for the same Idx, and any other
 * config type goes back to the base class.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Always adds both a ring config and an index status entry for Idx.
    /// </summary>
    public class CfgCreatorRing16 : CfgCreatorIndex
    {
        public CfgCreatorRing16(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            // Starting from the base list keeps the entries the index base class adds; the ring
            // entries follow them.
            List<BaseConfig> l = base.GetConfigs();
            RingIxnerenConfig rc = new RingIxnerenConfig();
            rc.Index = Idx;
            l.Add(rc);

            RingIxnerenIdxStatus rs = new RingIxnerenIdxStatus();
            rs.Index = Idx;
            l.Add(rs);

            return l;
        }
        
        protected override void SetConfigRW(BaseConfig c)
        {
            // The type match is exact, so a subclass of RingIxnerenConfig does not enter this
            // branch and falls through to the base.
            if (c.GetType().Equals(typeof(RingIxnerenConfig)))
            {
                RingIxnerenConfig c2 = (RingIxnerenConfig)c;
                // Ring fields go through PgmRingBb selectors 0 to 2 at Idx, while status uses
                // PgmRingStatus16.
                SetCfgRW(() => c2.Enabled, new PgmRingBb(Idx, 0)); 
                SetCfgRW(() => c2.Master, new PgmRingBb(Idx, 1));
                SetCfgRW(() => c2.RingId, new PgmRingBb(Idx, 2));
            }
            else if (c.GetType().Equals(typeof(RingIxnerenIdxStatus)))
            {
                RingIxnerenIdxStatus c2 = (RingIxnerenIdxStatus)c;
                SetCfgRW(() => c2.Status, new PgmRingStatus16(Idx));
            }
            else {
                base.SetConfigRW(c);
            }
            
        }
    }
}
