


/*
 * Extends DeviceLanIF21Mini, keeping its two device inputs, two device outputs and zero buses, and
 * only sets TotalInputsDevEzs to zero; its config overrides just call the base, so config building
 * is unchanged.
 */
namespace IXNEREN.Simuland4.Devices
{
	public class DeviceLanIF22GMini : DeviceLanIF21Mini
	{
		#region Constructors

		public DeviceLanIF22GMini () : base()
		{
		}

		public DeviceLanIF22GMini(int v) : base(v)
		{
		}

		public DeviceLanIF22GMini(int v, string con) : base(v, con)
		{
		}

		public DeviceLanIF22GMini(int v, Connection con) : base(v, con)
		{
		}

		#endregion Constructors

		#region INIT CONFIG

		protected override void InitConfig()
		{
			base.InitConfig();
		}

		protected override void AddExtension()
		{
			base.AddExtension();
		}

		#endregion INIT CONFIG

		#region ZONE NUMBER

		protected override int TotalInputsDevEzs
		{
			get
			{
				return 0;
			}
		}

		#endregion ZONE NUMBER
	}
}
