/*
 * Adds SFP module information to the SFP port creator. NewSfpStatus supplies a PortSfpStatus, and
 * SetConfigRW binds that object's fields while passing every other type up to
 * CfgCreatorPort6S1000TSfp. It recomputes s with the same slot and port table as its base, so the
 * module fields use the same port number as that port's status and counters.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorPort6S1000TSfpV042 : CfgCreatorPort6S1000TSfp
	{
		public CfgCreatorPort6S1000TSfpV042(int s, int idx) : base(s, idx)
		{ }
		public CfgCreatorPort6S1000TSfpV042(int s, int idx, string[] pnames, int[] spc, int version)
		: base(s, idx, pnames, spc, version)
		{ }

		protected override PortSfpBaseStatus NewSfpStatus()
		{ return new PortSfpStatus(); }

		protected override void SetConfigRW(BaseConfig c)
		{
			// This is the base class's table: slot 0 or 1 with port 8 or 9 gives 8, 9, 18 or 19,
			// and every other port gives 0.
			int s = 0;

			switch (this.Slot)
			{
				case (0):
					switch (this.Port)
					{
						case (8):
							s = 8;
							break;
						case (9):
							s = 9;
							break;
					}
					break;

				case (1):
					switch (this.Port)
					{
						case (8):
							s = 18;
							break;
						case (9):
							s = 19;
							break;
					}
					break;
			}


			if (c.GetType().Equals(typeof(PortSfpStatus)))
			{
				var cc = (PortSfpStatus)c;
				// Baudrate and BaudrateExt both read offset 12 and differ only in the target type
				// handed to PgmPortSfpStatus.
				SetCfgRW(() => cc.Baudrate, new PgmPortSfpStatus(s, 12, typeof(PortSfpBaudrate)));
				SetCfgRW(() => cc.BaudrateExt, new PgmPortSfpStatus(s, 12, typeof(PortSfpBaudrateExt)));
				SetCfgRW(() => cc.VendorName, new PgmPortSfpStatus(s, 20, typeof(string)));
				SetCfgRW(() => cc.VendorOUI, new PgmPortSfpStatus(s, 37, typeof(Int32)));
				SetCfgRW(() => cc.ProductName, new PgmPortSfpStatus(s, 40, typeof(string)));
				SetCfgRW(() => cc.Revision, new PgmPortSfpStatus(s, 56, typeof(string)));
				SetCfgRW(() => cc.WaveLength, new PgmPortSfpStatus(s, 60, typeof(Int32)));
				SetCfgRW(() => cc.Serial, new PgmPortSfpStatus(s, 68, typeof(string)));
				SetCfgRW(() => cc.DateCode, new PgmPortSfpStatus(s, 84, typeof(string)));
				SetCfgRW(() => cc.DiagMonMode, new PgmPortSfpStatus(s, 92, typeof(Int32)));
				SetCfgRW(() => cc.EnhancedOpt, new PgmPortSfpStatus(s, 93, typeof(Int32)));
				return;
			}

			base.SetConfigRW(c);
		}
	}
}
