/*
 * Reworks the inherited Lan485 Mini configuration for a two-bus device, replacing the bus,
 * Ethernet bus and temperature and voltage trap configs after the base setup. TotalBuses returns
 * 2, and because it is virtual, the inherited AddExtension also sizes its Modbus bus loops to 2.
 */
namespace IXNEREN.Simuland4.Devices
{

	public class DeviceLan4B2Mini : DeviceLan485Mini
	{
        public DeviceLan4B2Mini()                : base(){}
        public DeviceLan4B2Mini(int v)           : base(v){}
        public DeviceLan4B2Mini(int v, string con) : base(v, con) { }
        public DeviceLan4B2Mini(int v, Connection con) : base(v, con) { }

		protected override void InitConfig()
        {
			base.InitConfig();

			// Drops every inherited bus config and adds one per bus, V41 from Version 41 and V39
			// below it.
			Configs.RemoveAll(x => x is BusBaseConfig);
			for ( int i = 0; i < TotalBuses; i++ ) {
				if ( this.Version >= 41 ) {
					CfgCreatorBusMiniLan4B2V41 cfgDevBusMiniLan4B2V41 = new CfgCreatorBusMiniLan4B2V41( i );
					this.AddFromCreator(cfgDevBusMiniLan4B2V41);
				} else {
					CfgCreatorBusMiniLan4B2V39 cfgDevBusMiniLan4B2V39 = new CfgCreatorBusMiniLan4B2V39( i );
					this.AddFromCreator(cfgDevBusMiniLan4B2V39);
				}
			}

			// Each bus gets its own Ethernet config, indexed 0 and 1.
			Configs.RemoveAll(x => x is EthernetBusBaseConfig);
			for (int i = 0; i < TotalBuses; i++) {
				CfgCreatorEthernetMiniLan485V37 cfgDevEthernetMiniLan485V37 = new CfgCreatorEthernetMiniLan485V37(i);
				this.AddFromCreator(cfgDevEthernetMiniLan485V37);
			}

			// Temperature and voltage traps are removed and replaced by the V50 board trap, plus
			// bus and TCP traps named BUS 1 and BUS 2.
			Configs.RemoveAll(x => x is TemperatureTrapBaseConfig);
			Configs.RemoveAll(x => x is VoltageTrapBaseConfig);

			CfgCreatorTrapBoardV50 cTrapBoardV50		= new CfgCreatorTrapBoardV50();
			this.AddFromCreator(cTrapBoardV50);

			for (int i = 0; i < TotalBuses; i++) {
				CfgCreatorTrapBus traps = new CfgCreatorTrapBus(i, string.Format("BUS {0}", i + 1));
				this.AddFromCreator(traps);
			}

			for (int i = 0; i < TotalBuses; i++) {
				CfgCreatorTrapTcp trapc = new CfgCreatorTrapTcp(i, string.Format("BUS {0}", i + 1));
				this.AddFromCreator(trapc);
			}
		}

		protected override void AddExtension()
		{
		    base.AddExtension();
		}

		public override int TotalBuses { get { return 2; } }
	}
}
