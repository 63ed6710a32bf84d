/*
 * Audio setting enums for sample rate, codec, channel, mode and input. Codec enums for different
 * devices and versions reuse small numbers for different codecs, so a value must be read with the
 * enum it was stored under.
 */
using IXNEREN.Share;
using IXNEREN.Devices;


namespace IXNEREN.Simuland4.Devices
{
    public enum AudioSamplerate
	{
		/// <summary>
		/// The numbers are 1, 3, 4 and 6 with gaps, and 0 has no name.
		/// </summary>
		Sr8000 = 1,                 //	8 kHz
		Sr12000 = 3,
		Sr16000 = 4,                //	16 kHz
		Sr24000 = 6,                //	24 kHz
	}

    public enum AudioCodec
    {
        Vorbis16f44100 = 0,
        Pcm16f8000 = 1,
        Pcm16f16000 = 2,
        Pcm16f24000 = 3,
    }

    public enum AudioCodecObreto
    {
        Alaw = 1,
        Ulaw = 2,
        G722 = 3,
        Pcm = 4,
    }

    /// <summary>
    /// Up to G722 the numbers match AudioCodecObreto. Here 4 is IMA_ADPCM and PCM moves to 5, so a
    /// stored 4 means a different codec in each enum.
    /// </summary>
    public enum AudioCodecObretoV20
    {
        Alaw = 1,
        Ulaw = 2,
        G722 = 3,
        IMA_ADPCM = 4,
        PCM = 5,
    }

    public enum AudioCodecV04
    {
        Alaw = 1,
        Ulaw = 2,
    }

    public enum AudioCodecV37
    {
        Pcma8000 = 0,
        Pcma16000 = 1,
        Pcma24000 = 2,
        Mp3f44100 = 3,
    }

    public enum AudioCodecV38
    {
        Pcma8000 = 0,
        Pcma16000 = 1,
        Pcma24000 = 2,
        Mp3f44100 = 3,
    }

    public enum AudioFormatV04
    {
        Sam8Res8 = 1,
    }

    public enum AudioChannel
    {
        Left = 0,
        Right = 1,
    }

    public enum AudioChannelsMode
    {
        /// <summary>
        /// Left is 3 here but 0 in AudioChannel.
        /// </summary>
        Stereo = 1,
        Dual = 2,
        Left = 3,
        Right = 4,
        Mono = 5,
    }

    public enum AudioMode
    {
        Input = 0,
        Output = 1,
    }

    public enum AudioModeDuplex
    {
        Input = 0,
        Output = 1,
        Duplex = 2,
    }

    public enum AudioModeV04
    {
        Player = 1,
        Recorder = 2,
        /// <summary>
        /// Both is 3, the sum of Player 1 and Recorder 2, though the enum has no [Flags].
        /// </summary>
        Both = 3,
    }

	public enum AudioInputMode
	{
		Mic = 1,       // je vetsinou default
		/// <summary>
		/// Line follows Mic implicitly as 2.
		/// </summary>
		Line,
	}
}
