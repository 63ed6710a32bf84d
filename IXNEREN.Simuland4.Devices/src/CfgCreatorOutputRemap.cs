/*
 * Two creators each keep the base config list and append one output-remap config. When that exact
 * config type comes back to SetConfigRW, two of its fields are bound to entries 0 and 1. The Eva
 * creator uses the Eva output accessor, and the switch creator uses the remap accessor. Any other
 * config goes to the base class.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Output remap settings for the Eva variant.
    /// </summary>
    public class CfgCreatorOutputRemapEva : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            configs.Add(new OutputRemapEvaConfig());
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Exact type check, so each creator binds only its own config type and does not bind
            // the other creator's config.
            if (c.GetType().Equals(typeof(OutputRemapEvaConfig)))
            {
                OutputRemapEvaConfig cc = (OutputRemapEvaConfig)c;
                // Timeout and negation are fields 0 and 1 of the Eva output program entry.
                SetCfgRW(() => cc.ReceiveTimeout, new PgmOutputEva(0));
                SetCfgRW(() => cc.Negation, new PgmOutputEva(1));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
    //-------------------------------------------------------------
    public class CfgCreatorOutputRemapSwitch : CfgCreator
    {
        /// <summary>
        /// As in the Eva creator, every base config is kept and this one is appended after them.
        /// </summary>
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            configs.Add(new OutputRemapSwitchConfig());
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(OutputRemapSwitchConfig)))
            {
                OutputRemapSwitchConfig cc = (OutputRemapSwitchConfig)c;
                // Field 0 is the IP watchdog and field 1 the active port.
                SetCfgRW(() => cc.IpWatchdog, new PgmOutputRemap(0));
                SetCfgRW(() => cc.PortActive, new PgmOutputRemap(1));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
