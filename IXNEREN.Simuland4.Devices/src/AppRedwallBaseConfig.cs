/*
 * Redwall base config with a hidden Name auto-property, built on BaseConfig instead of
 * IndexConfig.
 */
using System.Linq.Expressions;


#pragma warning disable CS0108
namespace IXNEREN.Simuland4.Devices
{
	public class AppRedwallBaseConfig : BaseConfig
	{
		[ValueDoNotDisplay]
		public string Name { get; set; }
	}
}
