/*
 * Adds no properties to PortStats6097Status and differs from it only by carrying the NoUsbConfig
 * attribute.
 */
namespace IXNEREN.Simuland4.Devices
{
	[NoUsbConfig]
	public class PortStats6097StatusSNMP : PortStats6097Status
	{
	}
}
