/*
 * Configures a VAlert bus row: an enable flag plus two integer zone numbers, one per line; no
 * range attributes are set, so any int passes.
 */
using System.Linq.Expressions;

#pragma warning disable CS0108

namespace IXNEREN.Simuland4.Devices
{
	public class AppVAlertBusesTableConfig : AppVAlertBaseConfig
	{
		public bool Enabled
		{
			get => (bool)ReadProperty((() => Enabled));
			set => WriteProperty((() => Enabled), value);
		}

		public int Line1Zone
		{
			get => (int)ReadProperty((() => Line1Zone));
			set => WriteProperty((() => Line1Zone), value);
		}

		public int Line2Zone
		{
			get => (int)ReadProperty((() => Line2Zone));
			set => WriteProperty((() => Line2Zone), value);
		}
	}
}
