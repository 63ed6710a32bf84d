/*
 * Defines the general Redwall settings, an enable flag and a UDP port, each read and written
 * through the inherited property store by passing a lambda that refers to the property itself.
 */
using System.Linq.Expressions;

#pragma warning disable CS0108

namespace IXNEREN.Simuland4.Devices
{
	public class AppRedwallGeneralBaseConfig : AppRedwallBaseConfig
	{
	}

	public class AppRedwallGeneralV01Config : AppRedwallGeneralBaseConfig
	{
		public bool Enable
		{
			get => (bool)ReadProperty((() => Enable));
			set => WriteProperty((() => Enable), value);
		}

		/// <summary>
		/// No range attribute limits the port here.
		/// </summary>
		public int UdpPort
		{
			get => (int)ReadProperty((() => UdpPort));
			set => WriteProperty((() => UdpPort), value);
		}
	}
}
