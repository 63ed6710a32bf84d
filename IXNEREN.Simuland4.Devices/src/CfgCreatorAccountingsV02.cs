/*
 * Extends an indexed config creator with one accountings table config whose Index is taken from
 * the creator's Idx. When binding, it ties that config's Name and three Method properties to
 * PgmAccountingsSNMP objects built from a column number and the same Idx.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAccountingsV02 : CfgCreatorIndex
    {
        public CfgCreatorAccountingsV02(int idx)
            : base(idx)
        { 
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> ret = base.GetConfigs();
            ret.Add(new AccountingsTableV02Config() { Index = Idx });
            return ret;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // The exact-type comparison means a subclass of AccountingsTableV02Config would not
            // match here and would go to the base instead. The early return keeps a matched config
            // from being bound a second time by the base.
            if (c.GetType().Equals(typeof(AccountingsTableV02Config)))
            {
                AccountingsTableV02Config ca = (AccountingsTableV02Config)c;
                SetCfgRW(() => ca.Name, new PgmAccountingsSNMP(2,Idx));
                SetCfgRW(() => ca.Method1, new PgmAccountingsSNMP(3,Idx));
                SetCfgRW(() => ca.Method2, new PgmAccountingsSNMP(4,Idx));
                SetCfgRW(() => ca.Method3, new PgmAccountingsSNMP(5,Idx));
                return;
            }

            base.SetConfigRW(c);
        }
    }
}
