/*
 * Binds a single, unindexed ring configuration. GetConfigs appends one RingIxnerenConfig with no
 * Index set, and SetConfigRW maps its fields to PgmRingEva items, passing every other config type
 * to the base.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Single ring with no index; Enabled, Master and RingId go through PgmRingEva selectors 0 to
    /// 2.
    /// </summary>
    public class CfgCreatorRingEva : CfgCreator
    {
        public CfgCreatorRingEva() 
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> l = base.GetConfigs();

            // No Index is assigned here, unlike in the indexed ring creators.
            l.Add(new RingIxnerenConfig());

            return l;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(RingIxnerenConfig)))
            {
                RingIxnerenConfig c2 = (RingIxnerenConfig)c;
                SetCfgRW(() => c2.Enabled, new PgmRingEva(0));
                SetCfgRW(() => c2.Master, new PgmRingEva(1));
                SetCfgRW(() => c2.RingId, new PgmRingEva(2));

            }
            else if (c.GetType().Equals(typeof(RingIxnerenStatus)))
            {
                RingIxnerenStatus c2 = (RingIxnerenStatus)c;
            }
            else
            {
                // Any type other than the two ring types, matched exactly by GetType, is handled
                // by CfgCreator.
                base.SetConfigRW(c);
            }
        }
    }
}
