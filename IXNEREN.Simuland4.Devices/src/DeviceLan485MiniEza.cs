/*
 * Extends the Lan485 Mini device with licence and EZA application configs, added after the
 * inherited extension set. These configs appear only on the Version 32 and later path, because
 * AddExtension is called only there.
 */
namespace IXNEREN.Simuland4.Devices
{

	public class DeviceLan485MiniEza : DeviceLan485Mini
	{
        public DeviceLan485MiniEza()                : base(){}
        public DeviceLan485MiniEza(int v)           : base(v){}
        public DeviceLan485MiniEza(int v, string con) : base(v, con) { }
        public DeviceLan485MiniEza(int v, Connection con) : base(v, con) { }
        protected override void InitConfig()
		{
			base.InitConfig();
		}

		/// <summary>
		/// Base extensions come first, then the licence, one EZA bus and 16 units, then commands.
		/// </summary>
		protected override void AddExtension()
		{
		    base.AddExtension();

		    CfgCreatorLicence creatorLic = new CfgCreatorLicence();
		    this.AddFromCreator(creatorLic);

		    for (int i = 0; i < 1; i++) 
		    {
                CfgCreatorAppEzaBuses creator = new CfgCreatorAppEzaBuses(i, string.Format("Bus {0}", i + 1));
                this.AddFromCreator(creator);
		    }

		    for (int i = 0; i < 16; i++)
		    {
		        // With i below 16, i / 16 + 1 is always 1, so labels run "Bus 1 / Unit 1" to "Bus
		        // 1 / Unit 16".
		        CfgCreatorAppEzaUnits creator = new CfgCreatorAppEzaUnits(i, string.Format("Bus {0} / Unit {1}", (i/16+1), (i%16+1) ));
		        this.AddFromCreator(creator);
		    }

            CfgCreatorAppEzaCommands creatorC = new CfgCreatorAppEzaCommands();
		    this.AddFromCreator(creatorC);
        }
	}
}
