/*
 * Adds one authentications table config keyed by the creator's Idx. Its Name and three Method
 * properties are bound to PgmAuthenticationsSNMP objects built from a column number and that Idx,
 * and every other config type goes to the base binding.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAuthenticationsV02 : CfgCreatorIndex
    {
        public CfgCreatorAuthenticationsV02(int idx)
            : base(idx)
        { 
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> ret = base.GetConfigs();
            ret.Add(new AuthenticationsTableV02Config() { Index = Idx });
            return ret;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // The early return stops a matched config from also reaching base.SetConfigRW, so
            // these four calls are its only binding.
            if (c.GetType().Equals(typeof(AuthenticationsTableV02Config)))
            {
                AuthenticationsTableV02Config ca = (AuthenticationsTableV02Config)c;
                SetCfgRW(() => ca.Name, new PgmAuthenticationsSNMP(2,Idx));
                SetCfgRW(() => ca.Method1, new PgmAuthenticationsSNMP(3,Idx));
                SetCfgRW(() => ca.Method2, new PgmAuthenticationsSNMP(4,Idx));
                SetCfgRW(() => ca.Method3, new PgmAuthenticationsSNMP(5,Idx));
                return;
            }

            base.SetConfigRW(c);
        }
    }
}
