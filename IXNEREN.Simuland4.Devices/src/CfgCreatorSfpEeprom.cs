/*
 * Supplies the SFP EEPROM status table. SetConfigRW calls SetReadCache(false) on it, then binds
 * Detected and EeData to PgmSfp items 1 and 2, and leaves other configs to the base.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorSfpEeprom : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> x = base.GetConfigs();

            x.Add(new SfpEepromStatus());

            return x;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(SfpEepromStatus)))
            {
                SfpEepromStatus cc = (SfpEepromStatus)c;
                cc.SetReadCache(false);

                SetCfgRW(() => cc.Detected, new PgmSfp(1));
                SetCfgRW(() => cc.EeData, new PgmSfp(2));
                return;
            }

            base.SetConfigRW(c);
        }
    }
}
