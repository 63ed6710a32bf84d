/*
 * Creates one authorizations table config whose Index equals Idx. It binds Name plus three Method
 * properties to PgmAuthorizationsSNMP objects; the four bindings differ only in their first
 * argument, 2 to 5, and all share the same Idx.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAuthorizationsV02 : CfgCreatorIndex
    {
        public CfgCreatorAuthorizationsV02(int idx)
            : base(idx)
        { 
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> ret = base.GetConfigs();
            ret.Add(new AuthorizationsTableV02Config() { Index = Idx });
            return ret;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Exact type comparison: a match returns early, and anything else is handed to the
            // base.
            if (c.GetType().Equals(typeof(AuthorizationsTableV02Config)))
            {
                AuthorizationsTableV02Config ca = (AuthorizationsTableV02Config)c;
                SetCfgRW(() => ca.Name, new PgmAuthorizationsSNMP(2,Idx));
                SetCfgRW(() => ca.Method1, new PgmAuthorizationsSNMP(3,Idx));
                SetCfgRW(() => ca.Method2, new PgmAuthorizationsSNMP(4,Idx));
                SetCfgRW(() => ca.Method3, new PgmAuthorizationsSNMP(5,Idx));
                return;
            }

            base.SetConfigRW(c);
        }
    }
}
