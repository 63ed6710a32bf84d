/*
 * Adds one audio stream entry and one audio volume entry, then binds their properties through
 * SetCfgRW to PgmAudioEva targets chosen by a single number. The stream settings use 0 to 3 and
 * 10, and the volume settings use 5 to 8, so both entries draw from one shared number space.
 */
using IXNEREN.Translates;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAudio : CfgCreator
    {

        /// <summary>
        /// The class has no constructor of its own and no per-instance index, so each instance
        /// yields the same two entries.
        /// </summary>
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            configs.Add(new AudioStreamConfig());
            configs.Add(new AudioVolumeConfig());
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // The exact type checks send any other config, including subclasses of these two
            // types, to the base handler.
            if (c.GetType().Equals(typeof(AudioStreamConfig)))
            {
                AudioStreamConfig cc = (AudioStreamConfig)c;
                SetCfgRW.Invoke(() => cc.Enabled, new PgmAudioEva(0));
                SetCfgRW.Invoke(() => cc.Mode, new PgmAudioEva(1));
                SetCfgRW.Invoke(() => cc.MultiIp, new PgmAudioEva(2));
                SetCfgRW.Invoke(() => cc.MultiPort, new PgmAudioEva(3));
                SetCfgRW.Invoke(() => cc.BytesPerFrame, new PgmAudioEva(10));
            }
            else if (c.GetType().Equals(typeof(AudioVolumeConfig)))
            {
                AudioVolumeConfig cc = (AudioVolumeConfig)c;
                SetCfgRW.Invoke(() => cc.VolumeLeft, new PgmAudioEva(5));
                SetCfgRW.Invoke(() => cc.VolumeRight, new PgmAudioEva(6));
                SetCfgRW.Invoke(() => cc.Gain, new PgmAudioEva(7));
                SetCfgRW.Invoke(() => cc.MaxGain, new PgmAudioEva(8));
            }

            else
                base.SetConfigRW(c);
        }
    }
}
