
/*
 * Declares an internal five-port device on DeviceIxnerenSwitchG that is marked as in development.
 * It has no PoE ports, two buses and one ring. Every port uses the same config creator regardless
 * of Version.
 */
namespace IXNEREN.Simuland4.Devices
{
	/// <summary>
	///   Описывает устройство
	///   IXNEREN 1x2G2S30G. 
	/// </summary>
	[InDevelopment(true)]
	internal class Device2G2S30G : DeviceIxnerenSwitchG
	{
		public Device2G2S30G()
		{

		}

		public Device2G2S30G(int v) : base(v)
		{
			
		}

		public Device2G2S30G(int v, string con) : base(v, con)
		{
			
		}

		public Device2G2S30G(int v, Connection con) : base(v, con) {}

		protected override CfgCreatorPort NewPortCfgCreator(int idx)
		{
			CfgCreatorPort value = null;

			switch (idx)
			{
				case 0:
				case 1:
				case 2:
				case 3:
				case 4:
					// Indexes 0..4 all get this creator with both flags true. PortRemap is not
					// overridden here, so the base value is passed. Other indexes return null.
					value = new CfgCreatorPort1000T6165v064_UNI(idx, PortRemap, true, true);
					break;
			}

			return value;
		}


		public override int TotalPorts => 5;

		public override int TotalPoEPorts => 0;

		public override int TotalBuses => 2;

		/// <summary>
		/// Names are not in numeric order: idx 3 and 4 are G1 and G2, the two ports passed to
		/// PopulateRings for the single ring.
		/// </summary>
		protected override string[] PortNames => new string[] { "G3", "G4", "G5", "G1", "G2" };

		public override int RingsCount => 1;
		public override IXNEREN.Share.IxnerenRing[] PortsForRing => PopulateRings(new string[] { "G1", "G2" });
	}
}
