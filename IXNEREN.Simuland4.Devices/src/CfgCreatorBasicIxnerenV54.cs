/*
 * Adds a BasicIxnerenConfigV54 to the base config list and binds its ten properties through
 * SetCfgRW. The basic product fields use argument-free Pgm objects, and the CPU fields use
 * PgmHardware with a number. Any other config type is passed to the base class.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorBasicIxnerenV54 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();

            configs.Add(new BasicIxnerenConfigV54());

            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(BasicIxnerenConfigV54)))
            {
                BasicIxnerenConfigV54 cc = (BasicIxnerenConfigV54)c;

                SetCfgRW(() => cc.Product, new PgmBasicProduct());
                SetCfgRW(() => cc.Detail, new PgmBasicProductDetail());
                SetCfgRW(() => cc.HwId, new PgmBasicHwId());
                SetCfgRW(() => cc.Serial, new PgmBasicSerial());
                SetCfgRW(() => cc.Version, new PgmBasicVersion());
                SetCfgRW(() => cc.Description, new PgmBasicDescription());
                SetCfgRW(() => cc.Revision, new PgmBasicRevision());
                SetCfgRW(() => cc.MacAddr, new PgmBasicMacAddr());
                // CpuType and CpuRevision share the PgmHardware class and are told apart only by
                // the numbers 1 and 2.
                SetCfgRW(() => cc.CpuType, new PgmHardware(1));
                SetCfgRW(() => cc.CpuRevision, new PgmHardware(2));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
