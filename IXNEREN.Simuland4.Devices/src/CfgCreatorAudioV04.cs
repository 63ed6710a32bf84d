/*
 * Builds the config objects for an audio device and binds their properties to PgmAudioVoipV04
 * objects through SetCfgRW. GetConfigs adds three configs to the base list: channel, Ethernet and
 * file. SetConfigRW picks mappings by the config's exact runtime type and passes any other type to
 * the base class.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAudioV04 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();

            configs.Add(new AudioChV04Config());
            configs.Add(new AudioEthV04Config());
            configs.Add(new AudioFileV04Config());

            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(AudioChV04Config)))
            {
                AudioChV04Config cc = (AudioChV04Config)c;
                // The channel properties take numbers 1 to 5 in the order of the calls.
                SetCfgRW(() => cc.Mode, new PgmAudioVoipV04(1));
                SetCfgRW(() => cc.Codec, new PgmAudioVoipV04(2));
                SetCfgRW(() => cc.Format, new PgmAudioVoipV04(3));
                SetCfgRW(() => cc.Level, new PgmAudioVoipV04(4));
                SetCfgRW(() => cc.Volume, new PgmAudioVoipV04(5));
            }
            else if (c.GetType().Equals(typeof(AudioEthV04Config)))
            {
                AudioEthV04Config cc = (AudioEthV04Config)c;
                // The Ethernet properties use 16, 17, 32 and 48. The numbers are not contiguous,
                // so each value has to stay paired with its own property.
                SetCfgRW(() => cc.RxPort, new PgmAudioVoipV04(16));
                SetCfgRW(() => cc.TxPort, new PgmAudioVoipV04(17));
                SetCfgRW(() => cc.RxAddr, new PgmAudioVoipV04(32));
                SetCfgRW(() => cc.TxAddr, new PgmAudioVoipV04(48));
            }
            else if (c.GetType().Equals(typeof(AudioFileV04Config)))
            {
                AudioFileV04Config cc = (AudioFileV04Config)c;
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
