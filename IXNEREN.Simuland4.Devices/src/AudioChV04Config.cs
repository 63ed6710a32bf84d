using System.Linq.Expressions;
namespace IXNEREN.Simuland4.Devices
{
	public class AudioChV04Config : AudioChBaseConfig
	{
		public AudioModeV04 Mode
		{
			get => (AudioModeV04)ReadProperty((() => Mode));
			set => WriteProperty((() => Mode), value);
		}

		/// <summary>
		/// This channel has a Level from 0 through 100 in place of the gain, autogain and input
		/// settings of the Obreto channels.
		/// </summary>
		public AudioCodecV04 Codec
		{
			get => (AudioCodecV04)ReadProperty((() => Codec));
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

		[ValueMinValue(0)]
		[ValueMaxValue(100)]
		public int Level
		{
			get => (int)ReadProperty((() => Level));
			set => WriteProperty((() => Level), value);
		}
	}
}
