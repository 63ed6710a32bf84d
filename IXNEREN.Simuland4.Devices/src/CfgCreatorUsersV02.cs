/*
 * Adds one users table config indexed by Idx and binds its Username and Password properties to
 * PgmAaaUsersSNMP objects built from a column number and Idx. The class has no access modifier, so
 * it is internal and usable only within its own assembly.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    class CfgCreatorUsersV02 : CfgCreatorIndex
    {
        public CfgCreatorUsersV02(int idx)
            : base(idx)
        { 
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> ret = base.GetConfigs();
            ret.Add(new UsersTableV02Config() { Index = Idx });
            return ret;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // A matched config returns before base.SetConfigRW, and all other configs are
            // delegated to the base.
            if (c.GetType().Equals(typeof(UsersTableV02Config)))
            {
                UsersTableV02Config ca = (UsersTableV02Config)c;
                SetCfgRW(() => ca.Username, new PgmAaaUsersSNMP(2,Idx));
                SetCfgRW(() => ca.Password, new PgmAaaUsersSNMP(3,Idx));
                return;
            }

            base.SetConfigRW(c);
        }


    }
}
