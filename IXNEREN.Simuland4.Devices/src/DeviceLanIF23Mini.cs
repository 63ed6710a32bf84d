
/*
 * Configures a LAN interface with one bus and two device outputs; like DeviceLanIF05Mini, it adds
 * a LAN RS485 bus config for index 0 after the base has built its per-bus configs.
 */
namespace IXNEREN.Simuland4.Devices
{
	public class DeviceLanIF23Mini : DeviceLanIFMini
	{
		#region Constructors

		public DeviceLanIF23Mini (): base()
		{
		}

		public DeviceLanIF23Mini(int v) : base(v)
		{
		}

		public DeviceLanIF23Mini(int v, string con) : base(v, con)
		{
		}

		public DeviceLanIF23Mini(int v, Connection con) : base(v, con)
		{
		}

		#endregion Constructors

		#region INIT CONFIG

		protected override void InitConfig()
		{
			base.InitConfig();
			// ---------- LAN RS485 BUS CONFIG ----------BUS 1
			var cfgLan485First = new CfgCreatorBusMiniLan485V38(0);
			// Runs after the base has removed its bus configs, so this one is kept.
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

		protected override int TotalOutputsDev
		{
			get
			{
				return 2;
			}
		}

		#endregion ZONE NUMBER
	}
}
