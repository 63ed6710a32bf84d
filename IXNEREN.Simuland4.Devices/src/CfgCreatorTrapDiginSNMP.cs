/*
 * Keeps the digital input creator's config list but binds Enabled through a PgmBaseSnmp, using a
 * fixed numeric path and a bool value type instead of PgmTrap.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorTrapDiginSNMP : CfgCreatorTrapDigin
    {
        /// <summary>
        /// Supplies a fixed name string, so every instance built with this constructor gets that
        /// text as TrapName.
        /// </summary>
        public CfgCreatorTrapDiginSNMP(int idx)
            : base(idx, "IN obsolete name")
        {
        }

        public CfgCreatorTrapDiginSNMP(int idx, string n)
            : base(idx, n)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            return base.GetConfigs();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Because this branch does not call the parent for a DiginTrapTableConfig, the
            // parent's PgmTrap binding is never applied; other configs pass through the parent on
            // to CfgCreator.
            if (c.GetType().Equals(typeof(DiginTrapTableConfig)))
            {
                DiginTrapTableConfig cc = (DiginTrapTableConfig)c;
                cc.Index = MyIdx;
                cc.TrapName = MyName;
                SetCfgRW(() => cc.Enabled, new PgmBaseSnmp(MyIdx, new[] { 1, 100, 7, 3, 2, 1, 1, 2 }, typeof(bool)));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
