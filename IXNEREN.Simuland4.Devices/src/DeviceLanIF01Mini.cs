/*
 * After the base setup, adds two MiniLan485 V38 bus configs for buses 0 and 1, whatever the
 * Version, and reports two buses.
 */
namespace IXNEREN.Simuland4.Devices
{

	public class DeviceLanIF01Mini : DeviceLanIFMini
	{
        public DeviceLanIF01Mini()                : base(){}
        public DeviceLanIF01Mini(int v)           : base(v){}
        public DeviceLanIF01Mini(int v, string con) : base(v, con) { }
        public DeviceLanIF01Mini(int v, Connection con) : base(v, con) { }


	    protected override void InitConfig()
	    {
	        base.InitConfig();

            // Indexes 0 and 1 match the two buses that TotalBuses reports.
            var cf0 = new CfgCreatorBusMiniLan485V38(0);
	        this.AddFromCreator(cf0);

	        var cf1 = new CfgCreatorBusMiniLan485V38(1);
	        this.AddFromCreator(cf1);

        }

		protected override void AddExtension()
		{
		    base.AddExtension();
		}

        public override int TotalBuses { get { return 2; } }

	}
}
