/*
 * Builds the OAM EFM trap entry for one index. GetConfigs appends an OamEfmTrapTableConfig.
 * SetConfigRW sets its index and name, then binds LinkState, LinkFault, DyingGasp and
 * CriticalEvent through PgmPortOamEfm with second arguments 202, 205, 206 and 207. Note that
 * PgmPortOamEfm takes MyIdx first, the reverse of the PgmTrap argument order.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorTrapOamEfm : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorTrapOamEfm(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> res = base.GetConfigs();
            res.Add(new OamEfmTrapTableConfig());
            return res;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Exact runtime type match; other configs are passed to CfgCreator.
            if (c.GetType().Equals(typeof(OamEfmTrapTableConfig)))
            {
                OamEfmTrapTableConfig cc = (OamEfmTrapTableConfig)c;
                cc.Index = MyIdx;
                cc.TrapName = MyName;
                SetCfgRW(() => cc.LinkState, new PgmPortOamEfm(MyIdx, 202));
                SetCfgRW(() => cc.LinkFault, new PgmPortOamEfm(MyIdx, 205));
                SetCfgRW(() => cc.DyingGasp, new PgmPortOamEfm(MyIdx, 206));
                SetCfgRW(() => cc.CriticalEvent, new PgmPortOamEfm(MyIdx, 207));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
