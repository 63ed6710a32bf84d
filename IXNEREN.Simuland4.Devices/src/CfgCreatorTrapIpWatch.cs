/*
 * Defines two creators for the IP watch trap table that differ only in the trap class used.
 * CfgCreatorTrapIpWatch binds StatusChanged through PgmTrap(5, MyIdx), and CfgCreatorTrapIpWatch16
 * through PgmTrap16(5, MyIdx). Each appends an IpWatchTrapTableConfig to the base list in
 * GetConfigs. When SetConfigRW gets an object of exactly that type, it sets Index and TrapName
 * from the constructor values before binding; other configs go to CfgCreator.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorTrapIpWatch : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorTrapIpWatch(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> res = base.GetConfigs();
            res.Add(new IpWatchTrapTableConfig());
            return res;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(IpWatchTrapTableConfig)))
            {
                IpWatchTrapTableConfig cc = (IpWatchTrapTableConfig)c;
                cc.Index = MyIdx;
                cc.TrapName = MyName;
                SetCfgRW(() => cc.StatusChanged, new PgmTrap(5, MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }

    /// <summary>
    /// This class derives straight from CfgCreator rather than from CfgCreatorTrapIpWatch, so a
    /// change to the first argument 5 in one class is not picked up by the other.
    /// </summary>
    public class CfgCreatorTrapIpWatch16 : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorTrapIpWatch16(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> res = base.GetConfigs();
            res.Add(new IpWatchTrapTableConfig());
            return res;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(IpWatchTrapTableConfig)))
            {
                IpWatchTrapTableConfig cc = (IpWatchTrapTableConfig)c;
                cc.Index = MyIdx;
                cc.TrapName = MyName;
                SetCfgRW(() => cc.StatusChanged, new PgmTrap16(5, MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
