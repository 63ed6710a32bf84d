
/*
 * Variant of DeviceLanIFMini that reports five device outputs instead of one; TotalBuses stays 0,
 * so the base adds no per-bus ethernet or trap configs, and both config overrides only call the
 * base.
 */
namespace IXNEREN.Simuland4.Devices
{
	public class DeviceLanIF15Mini : DeviceLanIFMini
	{
		#region Constructors

		public DeviceLanIF15Mini () : base()
		{
		}

		public DeviceLanIF15Mini(int v) : base (v)
		{
		}

		public DeviceLanIF15Mini(int v, string con) : base(v, con)
		{
		}

		public DeviceLanIF15Mini(int v, Connection con) : base (v, con)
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

		protected override int TotalOutputsDev
		{
			get
			{
				return 5;
			}
		}

		#endregion ZONE NUMBER
	}
}
