/*
 * Defines the settings of an Obreto V20 audio channel: mode, codec, sample rate, volume, gain
 * limits, input and channel modes, and echo cancelling. Each property reads and writes through the
 * inherited property store by passing a lambda that refers to the property itself, and the min and
 * max attributes state the allowed ranges.
 */
using System.Linq.Expressions;

#pragma warning disable CS0108

namespace IXNEREN.Simuland4.Devices
{
	public class AudioChObretoV20Config : AudioChBaseConfig
	{
		public AudioModeV04 Mode
		{
			get => (AudioModeV04)ReadProperty((() => Mode));
			set => WriteProperty((() => Mode), value);
		}

		/// <summary>
		/// The V20 channel has a sample rate and a channel mode where the older Obreto channel has a
		/// format.
		/// </summary>
		public AudioCodecObretoV20 Codec
		{
			get => (AudioCodecObretoV20)ReadProperty((() => Codec));
			set => WriteProperty((() => Codec), value);
		}

		public AudioSamplerate Samplerate
		{
			get => (AudioSamplerate)ReadProperty((() => Samplerate));
			set => WriteProperty((() => Samplerate), value);
		}

		/// <summary>
		/// Volume is bounded 0 through 100, and a value outside that range is only caught where the
		/// attributes are enforced.
		/// </summary>
		[ValueMinValue(0)]
		[ValueMaxValue(100)]
		public int Volume
		{
			get => (int)ReadProperty((() => Volume));
			set => WriteProperty((() => Volume), value);
		}

		[ValueMinValue(0)]
		[ValueMaxValue(6400)]
		public int InputGain
		{
			get => (int)ReadProperty((() => InputGain));
			set => WriteProperty((() => InputGain), value);
		}

		/// <summary>
		/// MaxAutogain starts at 1, unlike InputGain, so zero lies outside its range.
		/// </summary>
		[ValueMinValue(1)]
		[ValueMaxValue(6400)]
		public int MaxAutogain
		{
			get => (int)ReadProperty((() => MaxAutogain));
			set => WriteProperty((() => MaxAutogain), value);
		}

		public AudioInputMode InputMode
		{
			get => (AudioInputMode)ReadProperty((() => InputMode));
			set => WriteProperty((() => InputMode), value);
		}

		public AudioChannelsMode ChannelsMode
		{
			get => (AudioChannelsMode)ReadProperty((() => ChannelsMode));
			set => WriteProperty((() => ChannelsMode), value);
		}

		public bool EchoCancel
		{
			get => (bool)ReadProperty((() => EchoCancel));
			set => WriteProperty((() => EchoCancel), value);
		}
	}
}
