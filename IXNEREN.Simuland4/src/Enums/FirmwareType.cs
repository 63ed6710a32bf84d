/*
 * Lists firmware kinds, numbered 0 to 3 in declaration order.
 */
namespace IXNEREN.Simuland4.Enums
{
	enum FirmwareType
	{
		Firmware = 0,
		MPoE,
		Mise,
		Application
	}
}
