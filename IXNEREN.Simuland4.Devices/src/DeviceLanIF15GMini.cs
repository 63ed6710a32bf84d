


/*
 * Adds nothing to DeviceLanIF15Mini: every constructor forwards its arguments unchanged, so
 * configuration and pin counts are inherited.
 */
namespace IXNEREN.Simuland4.Devices
{
	public class DeviceLanIF15GMini : DeviceLanIF15Mini
	{
		#region Constructors

		public DeviceLanIF15GMini () : base()
		{
		}

		public DeviceLanIF15GMini(int v) : base(v)
		{
		}

		public DeviceLanIF15GMini(int v, string con) : base(v, con)
		{
		}

		public DeviceLanIF15GMini(int v, Connection con) : base(v, con)
		{
		}

		#endregion Constructors
	}
}
