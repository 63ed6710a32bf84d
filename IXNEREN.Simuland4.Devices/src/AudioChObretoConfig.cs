/*
 * Configures an Obreto audio channel: mode, codec and format enums, bounded volume and gain
 * values, a radio-button input mode and an echo-cancel flag, each stored through ReadProperty and
 * WriteProperty. Mode and Format reuse the V04 enums, while Codec uses its own Obreto enum.
 */
using System.Linq.Expressions;

#pragma warning disable CS0108

namespace IXNEREN.Simuland4.Devices
{
	public class AudioChObretoConfig : AudioChBaseConfig
	{
		public AudioModeV04 Mode
		{
			get => (AudioModeV04)ReadProperty((() => Mode));
			set => WriteProperty((() => Mode), value);
		}

		public AudioCodecObreto Codec
		{
			get => (AudioCodecObreto)ReadProperty((() => Codec));
			set => WriteProperty((() => Codec), value);
		}

		public AudioFormatV04 Format
		{
			get => (AudioFormatV04)ReadProperty((() => Format));
			set => WriteProperty((() => Format), value);
		}

		[ValueMinValue(0)]
		[ValueMaxValue(100)]
		public int Volume
		{
			get => (int)ReadProperty((() => Volume));
			set => WriteProperty((() => Volume), value);
		}

		/// <summary>
		/// InputGain may be 0 but MaxAutogain starts at 1; both share the 6400 ceiling, and the
		/// setters leave the range to these attributes.
		/// </summary>
		[ValueMinValue(0)]
		[ValueMaxValue(6400)]
		public int InputGain
		{
			get => (int)ReadProperty((() => InputGain));
			set => WriteProperty((() => InputGain), value);
		}

		[ValueMinValue(1)]
		[ValueMaxValue(6400)]
		public int MaxAutogain
		{
			get => (int)ReadProperty((() => MaxAutogain));
			set => WriteProperty((() => MaxAutogain), value);
		}

		[ValueRadioButton]
		public AudioInputMode InputMode
		{
			get => (AudioInputMode)ReadProperty((() => InputMode));
			set => WriteProperty((() => InputMode), value);
		}

		public bool EchoCancel
		{
			get => (bool)ReadProperty((() => EchoCancel));
			set => WriteProperty((() => EchoCancel), value);
		}
	}
}
