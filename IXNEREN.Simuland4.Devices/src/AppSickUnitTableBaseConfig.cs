/*
 * Configures a Sick unit row with an enable flag and an IP address, and also exposes the unit
 * label and event interfaces.
 */
using System.Linq.Expressions;
using System.Security.AccessControl;

#pragma warning disable CS0108


namespace IXNEREN.Simuland4.Devices
{
	public class AppSickUnitTableBaseConfig : IndexConfig, ILabel_AppSickUnit, IEvent_AppSickUnit
	{
		public bool Enable
		{
			get => (bool)ReadProperty((() => Enable));
			set => WriteProperty((() => Enable), value);
		}

		public IpAddr Ip
		{
			get => (IpAddr)ReadProperty((() => Ip));
			set => WriteProperty((() => Ip), value);
		}
	}
}
