/*
 * Configures Peridect bus rows in two layouts; V02 repeats the auto-query fields of V01 and adds a
 * connection timeout.
 */
using System.Linq.Expressions;

#pragma warning disable CS0108

namespace IXNEREN.Simuland4.Devices
{
	/// <summary>
	/// Adds no members; it only joins the Peridect base with the bus label interface.
	/// </summary>
	public class AppPeridectBusBaseConfig : AppPeridectBaseConfig, ILabel_AppPeridectBus
	{
	}

	public class AppPeridectBusV01Config : AppPeridectBusBaseConfig
	{
		public bool EnableAutoQuery
		{
			get => (bool)ReadProperty((() => EnableAutoQuery));
			set => WriteProperty((() => EnableAutoQuery), value);
		}

		public string AutoQueryPVJList
		{
			get => (string)ReadProperty((() => AutoQueryPVJList));
			set => WriteProperty((() => AutoQueryPVJList), value);
		}
	}

	public class AppPeridectBusV02Config : AppPeridectBusBaseConfig
	{
		/// <summary>
		/// The 1 to 30 range is declared by these attributes; this setter passes any int on to
		/// WriteProperty without checking it.
		/// </summary>
		[ValueMinValue(1)]
		[ValueMaxValue(30)]
		public int ConnectionTimeout
		{
			get => (int)ReadProperty((() => ConnectionTimeout));
			set => WriteProperty((() => ConnectionTimeout), value);
		}

		public bool EnableAutoQuery
		{
			get => (bool)ReadProperty((() => EnableAutoQuery));
			set => WriteProperty((() => EnableAutoQuery), value);
		}

		public string AutoQueryPVJList
		{
			get => (string)ReadProperty((() => AutoQueryPVJList));
			set => WriteProperty((() => AutoQueryPVJList), value);
		}
	}
}
