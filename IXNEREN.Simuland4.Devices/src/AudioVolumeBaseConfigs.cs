/*
 * Defines the volume configs: left and right levels from 0 to 100, and gain limits from 0 to 1024,
 * all cached through BaseConfig by property name.
 */
using IXNEREN.Translates;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class AudioVolBaseConfig : AudioBaseConfig
	{ }

    public class AudioVolumeConfig : AudioVolBaseConfig
	{
		[ValueMinValue(0)]
		[ValueMaxValue(100)]
		public int VolumeLeft
		{
			get => (int)ReadProperty(() => VolumeLeft);
			set => WriteProperty(() => VolumeLeft, value);
		}

		[ValueMinValue(0)]
		[ValueMaxValue(100)]
		public int VolumeRight
		{
			get => (int)ReadProperty(() => VolumeRight);
			set => WriteProperty(() => VolumeRight, value);
		}

		[ValueMinValue(0)]
		[ValueMaxValue(1024)]
		public new int Gain
		{
			get => (int)ReadProperty(() => Gain);
			set => WriteProperty(() => Gain, value);
		}

		[ValueMinValue(0)]
		[ValueMaxValue(1024)]
		public new int MaxGain
		{
			get => (int)ReadProperty(() => MaxGain);
			set => WriteProperty(() => MaxGain, value);
		}
	}
}
