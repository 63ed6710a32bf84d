/*
 * Defines creators for the port authentication trap entry. Unlike the other trap creators here,
 * GetConfigs returns a new list holding only its own config and does not call base.GetConfigs, so
 * no base configs come with it. CfgCreatorTrapPortAuth binds State through PgmPortAuthTrap(MyIdx,
 * 2). CfgCreatorTrapPortAuthV63 inherits the fields and constructor, swaps in
 * PortAuthTrapTableConfigV63, and binds State with 2 and SuppState with 3.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorTrapPortAuth : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorTrapPortAuth(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            return new List<BaseConfig> { new PortAuthTrapTableConfig() };
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Only an exact PortAuthTrapTableConfig is filled here; other objects go to
            // CfgCreator.
            if (c.GetType().Equals(typeof(PortAuthTrapTableConfig)))
            {
                PortAuthTrapTableConfig cc = (PortAuthTrapTableConfig)c;
                cc.Index = MyIdx;
                cc.TrapName = MyName;
                SetCfgRW(() => cc.State, new PgmPortAuthTrap(MyIdx, 2));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }

    public class CfgCreatorTrapPortAuthV63 : CfgCreatorTrapPortAuth
    {
        public CfgCreatorTrapPortAuthV63(int idx, string n)
            : base(idx, n)
        {

        }

        public override List<BaseConfig> GetConfigs()
        {
            // Replaces the parent's list outright, so a V63 creator yields only the V63 config and
            // never a plain PortAuthTrapTableConfig.
            return new List<BaseConfig> { new PortAuthTrapTableConfigV63() };
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // A V63 config is handled here. Any other object falls to the parent's SetConfigRW,
            // which handles a plain PortAuthTrapTableConfig before going on to CfgCreator.
            if (c.GetType().Equals(typeof(PortAuthTrapTableConfigV63)))
            {
                PortAuthTrapTableConfigV63 cc = (PortAuthTrapTableConfigV63)c;
                cc.Index = MyIdx;
                cc.TrapName = MyName;
                SetCfgRW(() => cc.State, new PgmPortAuthTrap(MyIdx, 2));
                SetCfgRW(() => cc.SuppState, new PgmPortAuthTrap(MyIdx, 3));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
