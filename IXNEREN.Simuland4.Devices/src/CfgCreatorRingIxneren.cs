/*
 * Ring creator without an index. It always lists a RingIxnerenConfig and a RingIxnerenStatus,
 * binds the config's three fields to PgmRegSwitch commands that share the first argument 30, and
 * binds Status to a PgmRingStatus with no index.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorRingIxneren : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> l = base.GetConfigs();

            l.Add(new RingIxnerenConfig());            
            l.Add(new RingIxnerenStatus());

            return l;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            // Unlike CfgCreatorRing10, this class never sets Index on these configs.
            if (c.GetType().Equals(typeof(RingIxnerenConfig)))
            {
                RingIxnerenConfig c2 = (RingIxnerenConfig)c;
                SetCfgRW(() => c2.Enabled, new PgmRegSwitch(30, 0, 0));
                SetCfgRW(() => c2.Master, new PgmRegSwitch(30, 2, 0));
                // RingId uses the four-argument PgmRegSwitch form, unlike Enabled and Master.
                SetCfgRW(() => c2.RingId, new PgmRegSwitch(30, 3, 7, 0)); 
            }
            else if (c.GetType().Equals(typeof(RingIxnerenStatus)))
            {
                RingIxnerenStatus c2 = (RingIxnerenStatus)c;
                SetCfgRW(() => c2.Status, new PgmRingStatus());
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
