/*
 * Builds the stream and volume configs for an audio device and binds their properties to
 * PgmAudioEvaV37 objects through SetCfgRW. GetConfigs adds both configs to the base list.
 * SetConfigRW dispatches on the exact runtime type and defers to the base class for anything else.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAudioV37 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();

            configs.Add(new AudioStreamV37Config());
            configs.Add(new AudioVolumeConfig());

            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(AudioStreamV37Config)))
            {
                AudioStreamV37Config cc = (AudioStreamV37Config)c;
                SetCfgRW(() => cc.Enabled, new PgmAudioEvaV37(0));
                SetCfgRW(() => cc.Mode, new PgmAudioEvaV37(1));
                // Codec is given 4, while MultiIp and MultiPort, called after it, get 2 and 3. The
                // numbers follow the properties, not the call order.
                SetCfgRW(() => cc.Codec, new PgmAudioEvaV37(4));
                SetCfgRW(() => cc.MultiIp, new PgmAudioEvaV37(2));
                SetCfgRW(() => cc.MultiPort, new PgmAudioEvaV37(3));
            }
            else if (c.GetType().Equals(typeof(AudioVolumeConfig)))
            {
                AudioVolumeConfig cc = (AudioVolumeConfig)c;
                // The volume properties continue the numbering from 5 to 8, after the stream
                // block's 0 to 4.
                SetCfgRW(() => cc.VolumeLeft, new PgmAudioEvaV37(5));
                SetCfgRW(() => cc.VolumeRight, new PgmAudioEvaV37(6));
                SetCfgRW(() => cc.Gain, new PgmAudioEvaV37(7));
                SetCfgRW(() => cc.MaxGain, new PgmAudioEvaV37(8));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
