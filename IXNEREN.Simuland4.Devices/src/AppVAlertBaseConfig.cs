/*
 * Base VAlert config whose Name auto-property bypasses the store, hidden.
 */
using System.Linq.Expressions;


#pragma warning disable CS0108
namespace IXNEREN.Simuland4.Devices
{
	[NoUsbConfig]
	public class AppVAlertBaseConfig : IndexConfig
	{
		[ValueDoNotDisplay]
		public string Name { get; set; }
	}
}
