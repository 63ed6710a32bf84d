/*
 * Base for R62 table rows: a hidden Name kept as a plain auto-property.
 */
using System.Linq.Expressions;

#pragma warning disable CS0108

namespace IXNEREN.Simuland4.Devices
{
	[NoUsbConfig]
	public class AppR62BaseConfig : IndexConfig
	{
		[ValueDoNotDisplay]
		public string Name { get; set; }
	}
}
