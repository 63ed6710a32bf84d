/*
 * Empty root of the audio configuration types, adding nothing to BaseConfig.
 */
namespace IXNEREN.Simuland4.Devices
{
	public class AudioBaseConfig : BaseConfig
	{
	}
}
