
/*
 * Variant of DeviceLanIFMini that reports two device inputs and two device outputs with no buses;
 * its InitConfig and AddExtension overrides only call the base.
 */
namespace IXNEREN.Simuland4.Devices
{
	public class DeviceLanIF21Mini : DeviceLanIFMini
	{
		#region Constructors

		public DeviceLanIF21Mini () : base()
		{
		}

		public DeviceLanIF21Mini(int v) : base(v)
		{
		}

		public DeviceLanIF21Mini(int v, string con) : base(v, con)
		{
		}

		public DeviceLanIF21Mini(int v, Connection con) : base(v, con)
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

		protected override int TotalInputsDev
		{
			get
			{
				return 2;
			}
		}

		/// <summary>
		/// Replaces the base value of 1; DeviceLanIF22GMini inherits this count.
		/// </summary>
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
