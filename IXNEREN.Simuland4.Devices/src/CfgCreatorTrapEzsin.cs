/*
 * Creates the trap table entry for one Ezsin index. GetConfigs appends an EzsinTrapTableConfig,
 * and SetConfigRW fills its index and name and binds eight flags. Each flag gets its own PgmTrap
 * built from the same 2 and MyIdx. The third argument is the integer value of one EzsinState
 * member, so the bindings differ only in the state they select.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorTrapEzsin : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorTrapEzsin(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> res = base.GetConfigs();
            res.Add(new EzsinTrapTableConfig());
            return res;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // This is an exact runtime type match; a subclass of EzsinTrapTableConfig would go to
            // CfgCreator instead.
            if (c.GetType().Equals(typeof(EzsinTrapTableConfig)))
            {
                EzsinTrapTableConfig cc = (EzsinTrapTableConfig)c;
                cc.Index = MyIdx;
                cc.TrapName = MyName;
                // The cast pairs each property with one state, for example SabotageShort with
                // ShortSab and SabotageGround with GroundSab. Editing a cast moves that flag onto
                // another state.
                SetCfgRW(() => cc.SabotageShort, new PgmTrap(2, MyIdx, (int)EzsinState.ShortSab));
                SetCfgRW(() => cc.LowResistance, new PgmTrap(2, MyIdx, (int)EzsinState.LowRes));
                SetCfgRW(() => cc.NormalState, new PgmTrap(2, MyIdx, (int)EzsinState.NormalState));
                SetCfgRW(() => cc.HighResistance, new PgmTrap(2, MyIdx, (int)EzsinState.HighRes));
                SetCfgRW(() => cc.Alarm, new PgmTrap(2, MyIdx, (int)EzsinState.Alarm));
                SetCfgRW(() => cc.Failure, new PgmTrap(2, MyIdx, (int)EzsinState.Failure));
                SetCfgRW(() => cc.Masking, new PgmTrap(2, MyIdx, (int)EzsinState.Masking));
                SetCfgRW(() => cc.SabotageGround, new PgmTrap(2, MyIdx, (int)EzsinState.GroundSab));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }

}
