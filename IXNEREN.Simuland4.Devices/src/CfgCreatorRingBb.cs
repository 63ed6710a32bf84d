
/*
 * Builds the ring config for one index without a status entry. GetConfigs appends a
 * RingIxnerenConfig with Index set to Idx, and SetConfigRW binds its Enabled, Master and RingId to
 * PgmRingBb selectors 0, 1 and 2 at that Idx.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Adds only the ring config; no status entry is created here.
    /// </summary>
    public class CfgCreatorRingBb : CfgCreatorIndex
    {
        public CfgCreatorRingBb(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> l = base.GetConfigs();
            RingIxnerenConfig rc = new RingIxnerenConfig();
            rc.Index = Idx;
            l.Add(rc);

            return l;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(RingIxnerenConfig)))
            {
                RingIxnerenConfig c2 = (RingIxnerenConfig)c;
                SetCfgRW(() => c2.Enabled, new PgmRingBb(Idx, 0)); 
                SetCfgRW(() => c2.Master, new PgmRingBb(Idx, 1));
                SetCfgRW(() => c2.RingId, new PgmRingBb(Idx, 2));
            }
            else if (c.GetType().Equals(typeof(RingIxnerenStatus)))
            {
                RingIxnerenStatus c2 = (RingIxnerenStatus)c;
                SetCfgRW(() => c2.Status, new PgmRingStatus());
            }
            else {
                base.SetConfigRW(c);
            }
            
        }
    }
}
