/*
 * Adds either a V55 or a V54 basic config to the base list, depending on a PoE flag given at
 * construction, and binds its properties through SetCfgRW. SetConfigRW recognises both types by
 * exact runtime type, so it can bind whichever one GetConfigs produced. The two mappings are the
 * same except that V55 adds a PoEVersion entry.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorBasicIxnerenV55 : CfgCreator
    {
        /// <summary>
        /// Set once by the constructor and read in GetConfigs. It is protected, so derived classes
        /// can also read it.
        /// </summary>
        protected bool _withPoE;

        public CfgCreatorBasicIxnerenV55(bool withPoE)
        {
            _withPoE = withPoE;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();

            // true adds BasicIxnerenConfigV55, false adds BasicIxnerenConfigV54, so the list gains
            // exactly one basic config.
            if (_withPoE == true)
            {
                configs.Add(new BasicIxnerenConfigV55());
            }
            else
            {
                configs.Add(new BasicIxnerenConfigV54());
            }

            return configs;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            // Both basic types are tested here by exact type, so the V54 config produced when
            // _withPoE is false is bound in this class as well.
            if (c.GetType().Equals(typeof(BasicIxnerenConfigV55)))
            {
                BasicIxnerenConfigV55 cc = (BasicIxnerenConfigV55)c;              

                SetCfgRW(() => cc.Product, new PgmBasicProduct());
                SetCfgRW(() => cc.Detail, new PgmBasicProductDetail());
                SetCfgRW(() => cc.HwId, new PgmBasicHwId());
                SetCfgRW(() => cc.Serial, new PgmBasicSerial());
                SetCfgRW(() => cc.Version, new PgmBasicVersion());
                SetCfgRW(() => cc.Description, new PgmBasicDescription());
                SetCfgRW(() => cc.Revision, new PgmBasicRevision());
                SetCfgRW(() => cc.MacAddr, new PgmBasicMacAddr());
                SetCfgRW(() => cc.CpuType, new PgmHardware(1));
                SetCfgRW(() => cc.CpuRevision, new PgmHardware(2));
                // This is the only mapping that differs from V54: PoEVersion is bound to
                // SnmpPoeVersion with the number 10.
                SetCfgRW(() => cc.PoEVersion, new SnmpPoeVersion(10));
            }
            else if (c.GetType().Equals(typeof(BasicIxnerenConfigV54)))
            {
                // This is the same ten-property mapping as CfgCreatorBasicIxnerenV54, repeated
                // here because this class does not derive from it.
                BasicIxnerenConfigV54 cc = (BasicIxnerenConfigV54)c;

                SetCfgRW(() => cc.Product, new PgmBasicProduct());
                SetCfgRW(() => cc.Detail, new PgmBasicProductDetail());
                SetCfgRW(() => cc.HwId, new PgmBasicHwId());
                SetCfgRW(() => cc.Serial, new PgmBasicSerial());
                SetCfgRW(() => cc.Version, new PgmBasicVersion());
                SetCfgRW(() => cc.Description, new PgmBasicDescription());
                SetCfgRW(() => cc.Revision, new PgmBasicRevision());
                SetCfgRW(() => cc.MacAddr, new PgmBasicMacAddr());
                SetCfgRW(() => cc.CpuType, new PgmHardware(1));
                SetCfgRW(() => cc.CpuRevision, new PgmHardware(2));
            }
            else
            {
                // Types other than the two basic configs are passed to CfgCreator.
                base.SetConfigRW(c);
            }
        }
    }
}
