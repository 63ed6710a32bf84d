
/*
 * Configures a LAN interface device with one bus and two device inputs, and adds a LAN RS485 bus
 * config for bus index 0 on top of what DeviceLanIFMini builds.
 */
namespace IXNEREN.Simuland4.Devices
{
	public class DeviceLanIF05Mini : DeviceLanIFMini
	{
		#region Constructors

		public DeviceLanIF05Mini (): base()
		{
		}

		public DeviceLanIF05Mini(int v) : base(v)
		{
		}

		public DeviceLanIF05Mini(int v, string con) : base(v, con)
		{
		}

		public DeviceLanIF05Mini(int v, Connection con) : base(v, con)
		{
		}

		#endregion Constructors

		#region INIT CONFIG

		protected override void InitConfig()
		{
			base.InitConfig();
			// ---------- LAN RS485 BUS CONFIG ----------BUS 1
			var cfgLan485First = new CfgCreatorBusMiniLan485V38(0);
			// Added after base.InitConfig, so the RemoveAll calls made there have already run and
			// cannot drop it.
			AddFromCreator(cfgLan485First);
		}

		protected override void AddExtension()
		{
			base.AddExtension();
		}

		#endregion INIT CONFIG

		#region ZONE NUMBER


		public override int TotalBuses
		{
			get
			{
				return 1;
			}
		}

		protected override int TotalInputsDev
		{
			get
			{
				return 2;
			}
		}

		#endregion ZONE NUMBER
	}
}
