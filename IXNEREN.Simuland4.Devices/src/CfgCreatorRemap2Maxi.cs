/*
 * Works like the Remap2 creator but for RemapTable2MaxiConfig. It lists one such config, and
 * SetConfigRW sets its Index and LineName from MyIdx and MyName and binds Remap to PgmRemap2Maxi
 * for that index.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorRemap2Maxi : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorRemap2Maxi(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> l = base.GetConfigs();

            l.Add(new RemapTable2MaxiConfig());

            return l;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(RemapTable2MaxiConfig)))
            {
                RemapTable2MaxiConfig c2 = (RemapTable2MaxiConfig)c;

                // Index and LineName are written here rather than in GetConfigs, so they appear
                // only once SetConfigRW has handled the config.
                c2.Index = MyIdx;
                c2.LineName = MyName;

                SetCfgRW(() => c2.Remap, new PgmRemap2Maxi(MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
