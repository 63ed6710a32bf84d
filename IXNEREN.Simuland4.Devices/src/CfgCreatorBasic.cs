/*
 * Builds, for three generations of basic device info, the list of config objects a creator hands
 * out, and binds each config property to a Pgm or Snmp accessor through SetCfgRW. GetConfigs picks
 * exactly one config class from the PoE flag given to the constructor and, from the V63 creator
 * on, also from the hasuSemi flag. SetConfigRW, given one config, compares its exact runtime type
 * with the classes that level knows. A match binds every property and returns; any other type is
 * passed up to the parent creator, so V69 falls back to V63, V63 to V61 and V61 to V55.
 */
using DeviceGenerator;
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// V61 level: one config, with or without PoE, chosen by the flag passed to the V55 base
    /// constructor.
    /// </summary>
    public class CfgCreatorBasicIxnerenV61 : CfgCreatorBasicIxnerenV55
    {
        public CfgCreatorBasicIxnerenV61(bool withPoE) : base(withPoE)
        {
        }

        /// <summary>
        /// Starts from an empty list instead of base.GetConfigs(), so the result holds exactly one
        /// config: BasicIxnerenConfigV61 when _withPoE is true, BasicIxnerenConfigV61withoutPoE
        /// otherwise.
        /// </summary>
        public override List<BaseConfig> GetConfigs()
        {
            var configs = new List<BaseConfig>();
            // _withPoE is inherited from the base; this class only reads it.
            if (_withPoE)
            {
                configs.Add(new BasicIxnerenConfigV61());
            }
            else
            {
                configs.Add(new BasicIxnerenConfigV61withoutPoE());
            }
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // GetType().Equals compares exact runtime types, so an instance of a class derived
            // from BasicIxnerenConfigV61 does not match here and is handed to the V55 creator
            // instead.
            if (c.GetType().Equals(typeof(BasicIxnerenConfigV61)))
            {
                var config = (BasicIxnerenConfigV61)c;
                SetCfgRW(() => config.Product, new PgmBasicProduct());
                SetCfgRW(() => config.Detail, new PgmBasicProductDetail());
                SetCfgRW(() => config.HwId, new PgmBasicHwId());
                SetCfgRW(() => config.Serial, new PgmBasicSerial());
                SetCfgRW(() => config.Version, new PgmBasicVersion());
                SetCfgRW(() => config.Description, new PgmBasicDescription());
                SetCfgRW(() => config.Revision, new PgmBasicRevision());
                SetCfgRW(() => config.MacAddr, new PgmBasicMacAddr());
                SetCfgRW(() => config.CpuType, new PgmHardware(1));
                SetCfgRW(() => config.CpuRevision, new PgmHardware(2));
                // This is the only binding that differs from the without-PoE branch below;
                // CpuType, CpuRevision and FlashType all use PgmHardware and differ only by its
                // argument 1, 2 or 3.
                SetCfgRW(() => config.PoEVersion, new SnmpPoeVersion(10));
                SetCfgRW(() => config.FlashType, new PgmHardware(3));
                // Returning here keeps the V55 creator from also processing a config this level
                // has already bound.
                return;
            }
            else if (c.GetType().Equals(typeof(BasicIxnerenConfigV61withoutPoE)))
            {
                var config = (BasicIxnerenConfigV61withoutPoE)c;
                SetCfgRW(() => config.Product, new PgmBasicProduct());
                SetCfgRW(() => config.Detail, new PgmBasicProductDetail());
                SetCfgRW(() => config.HwId, new PgmBasicHwId());
                SetCfgRW(() => config.Serial, new PgmBasicSerial());
                SetCfgRW(() => config.Version, new PgmBasicVersion());
                SetCfgRW(() => config.Description, new PgmBasicDescription());
                SetCfgRW(() => config.Revision, new PgmBasicRevision());
                SetCfgRW(() => config.MacAddr, new PgmBasicMacAddr());
                SetCfgRW(() => config.CpuType, new PgmHardware(1));
                SetCfgRW(() => config.CpuRevision, new PgmHardware(2));
                SetCfgRW(() => config.FlashType, new PgmHardware(3));
                return;
            }
            // Any config type not matched above, including those of the V55 level, is bound by the
            // parent.
            base.SetConfigRW(c);
        }
    }

    /// <summary>
    /// Adds the uSemi PoE variant; every other flag combination is served by the V61 creator.
    /// </summary>
    public class CfgCreatorBasicIxnerenV63 : CfgCreatorBasicIxnerenV61
    {
        /// <summary>
        /// Set once by the constructor; read by GetConfigs here and in the V69 creator.
        /// </summary>
        protected bool hasuSemi = false;

        public CfgCreatorBasicIxnerenV63(bool withPoE, bool hasuSemi = false) : base(withPoE)
        {
            this.hasuSemi = hasuSemi;
        }

        /// <summary>
        /// Trace: (true, true) gives one BasicIxnerenConfigV61WithuSemiPoE; (true, false) returns
        /// V61's BasicIxnerenConfigV61; (false, true) and (false, false) both return
        /// BasicIxnerenConfigV61withoutPoE, so hasuSemi has no effect without PoE.
        /// </summary>
        public override List<BaseConfig> GetConfigs()
        {
            var configs = new List<BaseConfig>();
            if (_withPoE)
            {
                if (hasuSemi)
                {
                    configs.Add(new BasicIxnerenConfigV61WithuSemiPoE());
                }
                else
                {
                    return base.GetConfigs();
                }
            }
            else
            {
                return base.GetConfigs();
            }
            // Reached only on the uSemi branch, because the other branches return early.
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(BasicIxnerenConfigV61WithuSemiPoE)))
            {
                var config = (BasicIxnerenConfigV61WithuSemiPoE)c;
                SetCfgRW(() => config.Product, new PgmBasicProduct());
                SetCfgRW(() => config.Detail, new PgmBasicProductDetail());
                SetCfgRW(() => config.HwId, new PgmBasicHwId());
                SetCfgRW(() => config.Serial, new PgmBasicSerial());
                SetCfgRW(() => config.Version, new PgmBasicVersion());
                SetCfgRW(() => config.Description, new PgmBasicDescription());
                SetCfgRW(() => config.Revision, new PgmBasicRevision());
                SetCfgRW(() => config.MacAddr, new PgmBasicMacAddr());
                SetCfgRW(() => config.CpuType, new PgmHardware(1));
                SetCfgRW(() => config.CpuRevision, new PgmHardware(2));
                // Binds PoEVersionString rather than PoEVersion, with SnmpPoeVersion(11) in place
                // of the 10 used at the V61 level.
                SetCfgRW(() => config.PoEVersionString, new SnmpPoeVersion(11));
                SetCfgRW(() => config.FlashType, new PgmHardware(3));
                return;
            }
            // The V61 config types, which GetConfigs can still return through base.GetConfigs, are
            // bound by the V61 creator.
            base.SetConfigRW(c);
        }
    }

    /// <summary>
    /// V69 level: three config classes, each adding a bootloader version to the V61 property set.
    /// </summary>
    public class CfgCreatorBasicIxnerenV69 : CfgCreatorBasicIxnerenV63
    {
        public CfgCreatorBasicIxnerenV69(bool withPoE, bool hasuSemi = false) : base(withPoE, hasuSemi)
        {
        }

        /// <summary>
        /// Does not delegate to V63, and each flag combination yields one V69 config. hasuSemi only
        /// matters when withPoE is true, so (false, true) gives BasicIxnerenConfigV69 just as
        /// (false, false) does.
        /// </summary>
        public override List<BaseConfig> GetConfigs()
        {
            var configs = new List<BaseConfig>();
            if (_withPoE)
            {
                if (hasuSemi)
                {
                    configs.Add(new BasicIxnerenConfigV69WithuSemiPoE());
                }
                else
                {
                    configs.Add(new BasicIxnerenConfigV69WithPoE());
                }
            }
            else
            {
                configs.Add(new BasicIxnerenConfigV69());
            }
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(BasicIxnerenConfigV69WithuSemiPoE)))
            {
                var config = (BasicIxnerenConfigV69WithuSemiPoE)c;
                SetCfgRW(() => config.Product, new PgmBasicProduct());
                SetCfgRW(() => config.Detail, new PgmBasicProductDetail());
                SetCfgRW(() => config.HwId, new PgmBasicHwId());
                SetCfgRW(() => config.Serial, new PgmBasicSerial());
                SetCfgRW(() => config.Version, new PgmBasicVersion());
                SetCfgRW(() => config.Description, new PgmBasicDescription());
                SetCfgRW(() => config.Revision, new PgmBasicRevision());
                SetCfgRW(() => config.MacAddr, new PgmBasicMacAddr());
                SetCfgRW(() => config.CpuType, new PgmHardware(1));
                SetCfgRW(() => config.CpuRevision, new PgmHardware(2));
                // The uSemi variant reads PoEVersionString through PgmPoeVersionDesc, where V63
                // used SnmpPoeVersion(11).
                SetCfgRW(() => config.PoEVersionString, new PgmPoeVersionDesc());//Anpassung zu V69
                SetCfgRW(() => config.FlashType, new PgmHardware(3));
                SetCfgRW(() => config.BootloaderVersion, new PgmBasicBootloader());//Anpassung zu V69
                return;
            }
            else if (c.GetType().Equals(typeof(BasicIxnerenConfigV69WithPoE)))
            {
                var config = (BasicIxnerenConfigV69WithPoE)c;
                SetCfgRW(() => config.Product, new PgmBasicProduct());
                SetCfgRW(() => config.Detail, new PgmBasicProductDetail());
                SetCfgRW(() => config.HwId, new PgmBasicHwId());
                SetCfgRW(() => config.Serial, new PgmBasicSerial());
                SetCfgRW(() => config.Version, new PgmBasicVersion());
                SetCfgRW(() => config.Description, new PgmBasicDescription());
                SetCfgRW(() => config.Revision, new PgmBasicRevision());
                SetCfgRW(() => config.MacAddr, new PgmBasicMacAddr());
                SetCfgRW(() => config.CpuType, new PgmHardware(1));
                SetCfgRW(() => config.CpuRevision, new PgmHardware(2));
                // The plain PoE variant binds PoEVersion through PgmPoeVersion, where V61 used
                // SnmpPoeVersion(10).
                SetCfgRW(() => config.PoEVersion, new PgmPoeVersion());//Anpassung zu V69
                SetCfgRW(() => config.FlashType, new PgmHardware(3));
                SetCfgRW(() => config.BootloaderVersion, new PgmBasicBootloader());//Anpassung zu V69
                return;
            }
            else if (c.GetType().Equals(typeof(BasicIxnerenConfigV69)))
            {
                var config = (BasicIxnerenConfigV69)c;
                SetCfgRW(() => config.Product, new PgmBasicProduct());
                SetCfgRW(() => config.Detail, new PgmBasicProductDetail());
                SetCfgRW(() => config.HwId, new PgmBasicHwId());
                SetCfgRW(() => config.Serial, new PgmBasicSerial());
                SetCfgRW(() => config.Version, new PgmBasicVersion());
                SetCfgRW(() => config.Description, new PgmBasicDescription());
                SetCfgRW(() => config.Revision, new PgmBasicRevision());
                SetCfgRW(() => config.MacAddr, new PgmBasicMacAddr());
                SetCfgRW(() => config.CpuType, new PgmHardware(1));
                SetCfgRW(() => config.CpuRevision, new PgmHardware(2));
                SetCfgRW(() => config.FlashType, new PgmHardware(3));
                SetCfgRW(() => config.BootloaderVersion, new PgmBasicBootloader());//Anpassung zu V69
                return;
            }
            // Configs from earlier levels are handed up through V63, V61 and V55 in turn.
            base.SetConfigRW(c);
        }
    }
}
