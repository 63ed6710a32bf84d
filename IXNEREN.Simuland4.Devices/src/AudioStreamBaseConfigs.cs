/*
 * Defines the stream-audio configs: a common one with an enable flag, mode, multicast address,
 * port and frame size, and two variants that add a codec. Each property reads and writes through
 * BaseConfig's cache, keyed by property name. So a variant's redeclared member shares one cached
 * slot with the member it hides.
 */
using IXNEREN.Translates;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class AudioStreamBaseConfig : AudioBaseConfig
	{ }

    public class AudioStreamConfig : AudioStreamBaseConfig
	{
		public bool Enabled
		{
			get => (bool)ReadProperty(() => Enabled);
			set => WriteProperty(() => Enabled, value);
		}

		public AudioMode Mode
		{
			get => (AudioMode)ReadProperty(() => Mode);
			set => WriteProperty(() => Mode, value);
		}

		public IpAddr MultiIp
		{
			get => (IpAddr)ReadProperty(() => MultiIp);
			set => WriteProperty(() => MultiIp, value);
		}

		[ValueMinValue(1)]
		[ValueMaxValue(65535)]
		public int MultiPort
		{
			get => (int)ReadProperty(() => MultiPort);
			set => WriteProperty(() => MultiPort, value);
		}

		[ValueMinValue(0)]
		[ValueMaxValue(256)]
		public int BytesPerFrame
		{
			get => (int)ReadProperty(() => BytesPerFrame);
			set => WriteProperty(() => BytesPerFrame, value);
		}
	}

    public class AudioStreamV37Config : AudioStreamConfig
	{
		/// <summary>
		/// Hides the inherited Mode; GetMemberName yields "Mode" for both, so both read and write
		/// one descriptor entry.
		/// </summary>
		public new AudioMode Mode
		{
			get => (AudioMode)ReadProperty(() => Mode);
			set => WriteProperty(() => Mode, value);
		}

		public AudioCodecV37 Codec
		{
			get => (AudioCodecV37)ReadProperty(() => Codec);
			set => WriteProperty(() => Codec, value);
		}

		public new IpAddr MultiIp
		{
			get => (IpAddr)ReadProperty(() => MultiIp);
			set => WriteProperty(() => MultiIp, value);
		}

		[ValueMinValue(1)]
		[ValueMaxValue(65535)]
		public new int MultiPort
		{
			get => (int)ReadProperty(() => MultiPort);
			set => WriteProperty(() => MultiPort, value);
		}
	}

    public class AudioStreamV38Config : AudioStreamConfig
	{
		/// <summary>
		/// Narrows Mode to AudioModeDuplex for this variant, while still sharing the "Mode" slot
		/// with the base property.
		/// </summary>
		public new AudioModeDuplex Mode
		{
			get => (AudioModeDuplex)ReadProperty(() => Mode);
			set => WriteProperty(() => Mode, value);
		}

		public AudioCodecV38 Codec
		{
			get => (AudioCodecV38)ReadProperty(() => Codec);
			set => WriteProperty(() => Codec, value);
		}

		public new IpAddr MultiIp
		{
			get => (IpAddr)ReadProperty(() => MultiIp);
			set => WriteProperty(() => MultiIp, value);
		}

		[ValueMinValue(1)]
		[ValueMaxValue(65535)]
		public new int MultiPort
		{
			get => (int)ReadProperty(() => MultiPort);
			set => WriteProperty(() => MultiPort, value);
		}
	}
}
