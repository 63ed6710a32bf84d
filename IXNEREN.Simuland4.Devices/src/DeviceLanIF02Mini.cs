/*
 * After the base setup, adds two CfgCreatorBusMiniLan232V33 bus configs for buses 0 and 1,
 * whatever the Version, and reports two buses.
 */
namespace IXNEREN.Simuland4.Devices
{
	using IXNEREN.Share;

	public class DeviceLanIF02Mini : DeviceLanIFMini
	{
        public DeviceLanIF02Mini() : base() { }
        public DeviceLanIF02Mini(int v) : base(v) { }
        public DeviceLanIF02Mini(int v, string con) : base(v, con) { }
        public DeviceLanIF02Mini(int v, Connection con) : base(v, con) { }

        protected override void InitConfig()
        {
            base.InitConfig();

            // Indexes 0 and 1 match the two buses that TotalBuses reports.
            var cf0 = new CfgCreatorBusMiniLan232V33(0);
            this.AddFromCreator(cf0);

            var cf1 = new CfgCreatorBusMiniLan232V33(1);
            this.AddFromCreator(cf1);

        }

        protected override void AddExtension()
        {
            base.AddExtension();
        }

        public override int TotalBuses { get { return 2; } }
	}
}
