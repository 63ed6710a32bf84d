/*
 * Base for the mini LAN interface devices: rebuilds the inherited configuration so that bus and
 * ethernet-bus configs are replaced by one ethernet config and two trap configs per bus. The
 * number of buses comes from the virtual TotalBuses count, which subclasses override.
 */
using System;





namespace IXNEREN.Simuland4.Devices
{
	[InDevelopment(true)]
	public class DeviceLanIFMini : DeviceLan485Mini
	{
		#region Constructors

		public DeviceLanIFMini () : base()
		{
		}

		public DeviceLanIFMini(int v) : base(v)
		{
		}

		public DeviceLanIFMini(int v, string con) : base(v, con)
		{
		}

		public DeviceLanIFMini(int v, Connection con) : base(v, con)
		{
		}

		#endregion Constructors

		#region INIT CONFIG

		protected override void InitConfig()
		{
			base.InitConfig();
			// Both removals run before anything is added, so configs added below or by subclasses
			// after base.InitConfig are not removed.
			Configs.RemoveAll(x => x is BusBaseConfig);
			Configs.RemoveAll(x => x is EthernetBusBaseConfig);

			// ---------- ETHERNET CONFIG ----------
			for ( int i = 0; i < TotalBuses; i++ )
			{
				var cfgEthernet = new CfgCreatorEthernetMiniLan485V37(i);
				AddFromCreator(cfgEthernet);
			}

			// ---------- TRAP CONFIG ----------
			for ( int i = 0; i < TotalBuses; i++ )
			{
				// Labels are one-based: with TotalBuses 1, index 0 gets "BUS 1", and the TCP trap
				// below gets the same label.
				var cfgLanBus = new CfgCreatorTrapBus(i, String.Format("BUS {0}", i + 1));
				AddFromCreator(cfgLanBus);
			}
			for ( int i = 0; i < TotalBuses; i++ )
			{
				var cfgLan485Tcp = new CfgCreatorTrapTcp(i, String.Format("BUS {0}", i + 1));
				AddFromCreator(cfgLan485Tcp);
			}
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
				return 0;
			}
		}

		protected override int TotalOutputsDev
		{
			get
			{
				return 1;
			}
		}

		#endregion ZONE NUMBER
	}
}
