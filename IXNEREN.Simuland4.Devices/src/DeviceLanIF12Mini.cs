
/*
 * Differs from DeviceLanIFMini only in reporting four device inputs; its config overrides just
 * call the base, and TotalBuses stays 0, so no per-bus ethernet or trap configs are created.
 */
namespace IXNEREN.Simuland4.Devices
{
	public class DeviceLanIF12Mini : DeviceLanIFMini
	{
		#region Constructors

		public DeviceLanIF12Mini (): base()
		{
		}

		public DeviceLanIF12Mini (int v): base(v)
		{
		}

		public DeviceLanIF12Mini (int v, string con): base(v ,con)
		{
		}

		public DeviceLanIF12Mini (int v, Connection con): base(v ,con)
		{
		}

		#endregion Constructors

		#region INIT CONFIG

		protected override void InitConfig ()
		{
			base.InitConfig ();
		}

		protected override void AddExtension ()
		{
			base.AddExtension ();
		}

		#endregion INIT CONFIG

		#region ZONE NUMBER

		protected override int TotalInputsDev {
			get {
				return 4;
			}
		}

		#endregion ZONE NUMBER
	}
}
