/*
 * Empty subtype of AudioBaseConfig that declares no settings of its own.
 */
namespace IXNEREN.Simuland4.Devices
{
	public class AudioEthBaseConfig : AudioBaseConfig
	{
	}
}
