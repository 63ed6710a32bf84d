/*
 * Adds a BasicIxnerenConfig to the base config list and binds its six properties through SetCfgRW.
 * Each property gets a dedicated Pgm object built with no arguments. SetConfigRW matches only this
 * exact config type and passes every other type to the base class.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorBasicIxneren : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();

            configs.Add(new BasicIxnerenConfig());

            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(BasicIxnerenConfig)))
            {
                BasicIxnerenConfig cc = (BasicIxnerenConfig)c;

                // None of these Pgm objects takes an argument; the class used decides which value
                // the property maps to.
                SetCfgRW(() => cc.Product, new PgmBasicProduct());
                SetCfgRW(() => cc.Detail, new PgmBasicProductDetail());
                SetCfgRW(() => cc.HwId, new PgmBasicHwId());
                SetCfgRW(() => cc.Serial, new PgmBasicSerial());
                SetCfgRW(() => cc.Version, new PgmBasicVersion());
                SetCfgRW(() => cc.Description, new PgmBasicDescription());
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
