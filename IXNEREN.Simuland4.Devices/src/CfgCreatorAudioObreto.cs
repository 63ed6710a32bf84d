/*
 * Builds the config objects for an audio device and binds each of their properties to a
 * PgmAudioSNMP object by calling SetCfgRW. GetConfigs takes the base list and adds a channel
 * config and an Ethernet config. SetConfigRW receives one config at a time, chooses its mappings
 * by the config's exact runtime type, and passes any other type to the base class.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAudioObreto : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();

            configs.Add(new AudioChObretoConfig());
            configs.Add(new AudioEthV04Config());

            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // GetType().Equals matches only this exact class, so a subclass of AudioChObretoConfig
            // would not take this branch.
            if (c.GetType().Equals(typeof(AudioChObretoConfig)))
            {
                AudioChObretoConfig cc = (AudioChObretoConfig)c;
                // Each property gets its own number. Here the numbers run from 10 to 17 in the
                // same order as the calls.
                SetCfgRW(() => cc.Mode, new PgmAudioSNMP(10));
                SetCfgRW(() => cc.Codec, new PgmAudioSNMP(11));
                SetCfgRW(() => cc.Format, new PgmAudioSNMP(12));
                SetCfgRW(() => cc.Volume, new PgmAudioSNMP(13));
                SetCfgRW(() => cc.InputGain, new PgmAudioSNMP(14));
                SetCfgRW(() => cc.MaxAutogain, new PgmAudioSNMP(15));
                SetCfgRW(() => cc.InputMode, new PgmAudioSNMP(16));
                SetCfgRW(() => cc.EchoCancel, new PgmAudioSNMP(17));
            }
            else if (c.GetType().Equals(typeof(AudioEthV04Config)))
            {
                AudioEthV04Config cc = (AudioEthV04Config)c;
                // These calls are not in numeric order (RxPort is 21, RxAddr is 20), so pair
                // properties and numbers by name, not by position.
                SetCfgRW(() => cc.RxPort, new PgmAudioSNMP(21));
                SetCfgRW(() => cc.TxPort, new PgmAudioSNMP(23));
                SetCfgRW(() => cc.RxAddr, new PgmAudioSNMP(20));
                SetCfgRW(() => cc.TxAddr, new PgmAudioSNMP(22));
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
