/*
 * Handles the unindexed V54 ring variant. GetConfigs adds a RingIxnerenConfigV54 and a
 * RingIxnerenStatus after the base entries. SetConfigRW binds the config's Version, Master and
 * RingId and the status's Status, and defers other types to CfgCreator.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// V54 ring variant; Version comes from PgmRing1E(0), Master and RingId from register 30 as in
    /// CfgCreatorRingIxneren.
    /// </summary>
    public class CfgCreatorRingIxnerenV54 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            // The two entries are appended after those of CfgCreator and carry no index.
            List<BaseConfig> l = base.GetConfigs();

            l.Add(new RingIxnerenConfigV54());
            l.Add(new RingIxnerenStatus());

            return l;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(RingIxnerenConfigV54)))
            {
                RingIxnerenConfigV54 c2 = (RingIxnerenConfigV54)c;
                SetCfgRW(() => c2.Version, new PgmRing1E(0));
                SetCfgRW(() => c2.Master, new PgmRegSwitch(30, 2, 0));
                // Master and RingId share the register argument 30 but pass different argument
                // lists to PgmRegSwitch.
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
