/*
 * Empty common base for audio channel configurations such as the Obreto channel.
 */
namespace IXNEREN.Simuland4.Devices
{
	public class AudioChBaseConfig : AudioBaseConfig
	{
	}
}
