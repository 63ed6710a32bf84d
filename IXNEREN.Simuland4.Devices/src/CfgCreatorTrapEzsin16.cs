/*
 * Mirrors the Ezsin trap creator but binds each of the eight state flags through PgmTrap16. Each
 * binding uses the first argument 2, MyIdx, and the integer value of the matching EzsinState.
 * GetConfigs and the index and name stamping are the same as in the non-16 version.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorTrapEzsin16 : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorTrapEzsin16(int idx, string n)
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
            // Only an exact EzsinTrapTableConfig is handled; anything else goes to CfgCreator.
            if (c.GetType().Equals(typeof(EzsinTrapTableConfig)))
            {
                EzsinTrapTableConfig cc = (EzsinTrapTableConfig)c;
                cc.Index = MyIdx;
                cc.TrapName = MyName;
                // SabotageShort uses ShortSab and SabotageGround uses GroundSab, one state per
                // property. A duplicated cast would leave two flags bound to the same state.
                SetCfgRW(() => cc.SabotageShort, new PgmTrap16(2, MyIdx, (int)EzsinState.ShortSab));
                SetCfgRW(() => cc.LowResistance, new PgmTrap16(2, MyIdx, (int)EzsinState.LowRes));
                SetCfgRW(() => cc.NormalState, new PgmTrap16(2, MyIdx, (int)EzsinState.NormalState));
                SetCfgRW(() => cc.HighResistance, new PgmTrap16(2, MyIdx, (int)EzsinState.HighRes));
                SetCfgRW(() => cc.Alarm, new PgmTrap16(2, MyIdx, (int)EzsinState.Alarm));
                SetCfgRW(() => cc.Failure, new PgmTrap16(2, MyIdx, (int)EzsinState.Failure));
                SetCfgRW(() => cc.Masking, new PgmTrap16(2, MyIdx, (int)EzsinState.Masking));
                SetCfgRW(() => cc.SabotageGround, new PgmTrap16(2, MyIdx, (int)EzsinState.GroundSab));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }

}
