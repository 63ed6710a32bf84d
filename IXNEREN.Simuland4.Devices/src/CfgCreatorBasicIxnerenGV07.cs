/*
 * Chooses one of three basic config variants from two constructor flags and binds each variant's
 * properties to Pgm objects through SetCfgRW. GetConfigs builds the list itself and ignores the
 * base list. SetConfigRW dispatches on the exact runtime type of the config. The three variants
 * share the product, hardware, flash and hostname mappings and differ only in their PoE entry: a
 * descriptive string, a plain version, or none.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorBasicIxnerenGV07 : CfgCreatorBasicIxnerenV69
    {
        /// <summary>
        /// Both flags go straight to the CfgCreatorBasicIxnerenV69 constructor. The _withPoE and
        /// hasuSemi fields read below are inherited, not declared here.
        /// </summary>
        public CfgCreatorBasicIxnerenGV07(bool withPoE, bool hasuSemi = false) : base(withPoE, hasuSemi)
        { }

        public override List<BaseConfig> GetConfigs()
        {
            // The list starts empty instead of from base.GetConfigs(), so the result always holds
            // exactly one config.
            List<BaseConfig> configs = new List<BaseConfig>();

            // withPoE true with hasuSemi true gives WithuSemiPoE. withPoE true with hasuSemi false
            // gives WithPoE. withPoE false gives the plain GV07 config whatever hasuSemi is.
            if(_withPoE == true)
            {
                if (hasuSemi == true)
                    configs.Add(new BasicIxnerenConfigGV07WithuSemiPoE());
                else
                    configs.Add(new BasicIxnerenConfigGV07WithPoE());
            }
            else
                configs.Add(new BasicIxnerenConfigGV07());
            
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // The branches test exact types, so each of the three variants reaches only its own
            // block.
            if (c.GetType().Equals(typeof(BasicIxnerenConfigGV07WithuSemiPoE)))
            {
                BasicIxnerenConfigGV07WithuSemiPoE cc = (BasicIxnerenConfigGV07WithuSemiPoE)c;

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
                // This variant maps PoEVersionString to PgmPoeVersionDesc instead of mapping a
                // PoEVersion property.
                SetCfgRW(() => cc.PoEVersionString, new PgmPoeVersionDesc());
                SetCfgRW(() => cc.FlashType, new PgmHardware(3));
                SetCfgRW(() => cc.Hostname, new PgmBasicHostnameSNMP());
            }
            else if (c.GetType().Equals(typeof(BasicIxnerenConfigGV07WithPoE)))
            {
                BasicIxnerenConfigGV07WithPoE cc = (BasicIxnerenConfigGV07WithPoE)c;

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
                // Here PoEVersion uses PgmPoeVersion. The other twelve mappings match the uSemi
                // block.
                SetCfgRW(() => cc.PoEVersion, new PgmPoeVersion());
                SetCfgRW(() => cc.FlashType, new PgmHardware(3));
                SetCfgRW(() => cc.Hostname, new PgmBasicHostnameSNMP());
            }
            else if (c.GetType().Equals(typeof(BasicIxnerenConfigGV07)))
            {
                // The variant without PoE has the same mappings as the others but no PoE entry.
                BasicIxnerenConfigGV07 cc = (BasicIxnerenConfigGV07)c;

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
                SetCfgRW(() => cc.FlashType, new PgmHardware(3));
                SetCfgRW(() => cc.Hostname, new PgmBasicHostnameSNMP());
            }
            else
            {
                // Any other type goes to CfgCreatorBasicIxnerenV69's SetConfigRW.
                base.SetConfigRW(c);
            }
        }
    }
}
