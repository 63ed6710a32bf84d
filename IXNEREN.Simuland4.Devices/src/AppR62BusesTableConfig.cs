/*
 * Configures an R62 bus row: an Enabled flag and a MaxSpeed taken from the AppR62BusSpeed enum,
 * both kept through ReadProperty and WriteProperty.
 */
using System.Linq.Expressions;

#pragma warning disable CS0108

namespace IXNEREN.Simuland4.Devices
{
	public class AppR62BusesTableConfig : AppR62BaseConfig
	{
		public bool Enabled
		{
			get => (bool)ReadProperty((() => Enabled));
			set => WriteProperty((() => Enabled), value);
		}

		public AppR62BusSpeed MaxSpeed
		{
			get => (AppR62BusSpeed)ReadProperty((() => MaxSpeed));
			set => WriteProperty((() => MaxSpeed), value);
		}
	}
}
