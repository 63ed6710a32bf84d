/*
 * Builds the config objects for an audio device and binds each property to a PgmAudioSNMP object
 * through SetCfgRW. GetConfigs adds a V20 channel config and an Ethernet config to the base list.
 * SetConfigRW then picks mappings by exact runtime type and hands any unmatched type to the base
 * class.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAudioObretoV20 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();

            configs.Add(new AudioChObretoV20Config());
            configs.Add(new AudioEthV04Config());

            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // The match is on the exact type, so a derived config class would not be handled here.
            if (c.GetType().Equals(typeof(AudioChObretoV20Config)))
            {
                AudioChObretoV20Config cc = (AudioChObretoV20Config)c;
                SetCfgRW(() => cc.Mode, new PgmAudioSNMP(10));
                // Codec and Samplerate pass a second argument, the type AudioCodecObretoV20 or
                // AudioSamplerate, along with their number. The other properties pass only a
                // number.
                SetCfgRW(() => cc.Codec, new PgmAudioSNMP(11, typeof(AudioCodecObretoV20)));
                SetCfgRW(() => cc.Samplerate, new PgmAudioSNMP(12, typeof(AudioSamplerate)));
                SetCfgRW(() => cc.Volume, new PgmAudioSNMP(13));
                SetCfgRW(() => cc.InputGain, new PgmAudioSNMP(14));
                SetCfgRW(() => cc.MaxAutogain, new PgmAudioSNMP(15));
                SetCfgRW(() => cc.InputMode, new PgmAudioSNMP(16));
                SetCfgRW(() => cc.EchoCancel, new PgmAudioSNMP(17));
                // ChannelsMode takes 18, the number after EchoCancel's 17, so this block uses 10
                // to 18.
                SetCfgRW(() => cc.ChannelsMode, new PgmAudioSNMP(18));
            }
            else if (c.GetType().Equals(typeof(AudioEthV04Config)))
            {
                AudioEthV04Config cc = (AudioEthV04Config)c;
                // The Ethernet numbers are not sorted by call: RxAddr is 20, RxPort 21, TxAddr 22,
                // TxPort 23.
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
