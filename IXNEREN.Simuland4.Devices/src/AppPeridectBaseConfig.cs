/*
 * Base for Peridect table rows: a hidden Name held in an ordinary auto-property, not through
 * ReadProperty and WriteProperty.
 */
using System.Linq.Expressions;

#pragma warning disable CS0108

namespace IXNEREN.Simuland4.Devices
{
	[NoUsbConfig]
	public class AppPeridectBaseConfig : IndexConfig
    {
		[ValueDoNotDisplay]
		public string Name { get; set; }
    }
}
