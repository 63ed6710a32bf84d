/*
 * Builds the stream and volume configs for an audio device and binds their properties to
 * PgmAudioEvaV38 objects through SetCfgRW. GetConfigs adds both configs to the base list.
 * SetConfigRW dispatches on the exact runtime type and defers to the base class for any other
 * config.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAudioV38 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();

            configs.Add(new AudioStreamV38Config());
            configs.Add(new AudioVolumeConfig());

            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(AudioStreamV38Config)))
            {
                AudioStreamV38Config cc = (AudioStreamV38Config)c;
                SetCfgRW(() => cc.Enabled, new PgmAudioEvaV38(0));
                SetCfgRW(() => cc.Mode, new PgmAudioEvaV38(1));
                // Codec takes 4 and the multi properties take 2 and 3, so the numbers follow the
                // properties, not the call order.
                SetCfgRW(() => cc.Codec, new PgmAudioEvaV38(4));
                SetCfgRW(() => cc.MultiIp, new PgmAudioEvaV38(2));
                SetCfgRW(() => cc.MultiPort, new PgmAudioEvaV38(3));
            }
            else if (c.GetType().Equals(typeof(AudioVolumeConfig)))
            {
                AudioVolumeConfig cc = (AudioVolumeConfig)c;
                // The volume block uses 5 to 8, continuing after the stream block's 0 to 4.
                SetCfgRW(() => cc.VolumeLeft, new PgmAudioEvaV38(5));
                SetCfgRW(() => cc.VolumeRight, new PgmAudioEvaV38(6));
                SetCfgRW(() => cc.Gain, new PgmAudioEvaV38(7));
                SetCfgRW(() => cc.MaxGain, new PgmAudioEvaV38(8));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
