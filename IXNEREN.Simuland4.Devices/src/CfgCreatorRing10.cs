
/*
 * Builds an indexed ring configuration. GetConfigs lists a RingIxnerenConfig stamped with Idx,
 * plus a RingIxnerenIdxStatus when the creator was made with withStatus true. SetConfigRW binds
 * their fields to PgmRing10 and PgmRingStatus10 commands for the same Idx, and configs of any
 * other exact type go to the base creator.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorRing10 : CfgCreatorIndex
    {
        /// <summary>
        /// Fixed at construction; nothing in this class changes it afterwards.
        /// </summary>
        private bool useStatus;

        public CfgCreatorRing10(int idx, bool withStatus) : base(idx)
        {
            this.useStatus = withStatus;
        }

        /// <summary>
        /// The single-argument form leaves the status entry out.
        /// </summary>
        public CfgCreatorRing10(int idx) : this(idx, false)
        {
        }

        public override List<BaseConfig> GetConfigs() {
            List<BaseConfig> l = base.GetConfigs();
            RingIxnerenConfig rc = new RingIxnerenConfig();
            rc.Index = Idx;

            l.Add(rc);
            // The status entry is added only on request, so SetConfigRW's status branch is reached
            // only when a RingIxnerenIdxStatus is handed in.
            if (useStatus)
            {
                RingIxnerenIdxStatus rs = new RingIxnerenIdxStatus();
                rs.Index = Idx;
                l.Add(rs);
            }
            return l; }
        
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(RingIxnerenConfig)))
            {
                RingIxnerenConfig c2 = (RingIxnerenConfig)c;
                // Arguments 0 to 2 cover Enabled, Master and RingId; CfgCreatorRing10V54 reuses 1
                // and 2 and puts Version on 3.
                SetCfgRW(() => c2.Enabled, new PgmRing10(Idx, 0));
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
