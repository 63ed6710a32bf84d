/*
 * Lists one RemapTable2Config. When that exact type comes back to SetConfigRW, it stamps the
 * config with MyIdx and MyName and binds its Remap property to a PgmRemap2 command for that index.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorRemap2 : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorRemap2(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> l = base.GetConfigs();

            l.Add(new RemapTable2Config());

            return l;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            // The type match is exact, so a subclass of RemapTable2Config falls through to the
            // base handler.
            if (c.GetType().Equals(typeof(RemapTable2Config)))
            {
                RemapTable2Config c2 = (RemapTable2Config)c;

                c2.Index = MyIdx;
                c2.LineName = MyName;

                SetCfgRW(() => c2.Remap, new PgmRemap2(MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }        
    }
}
