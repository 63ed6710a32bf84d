/*
 * Defines creators for 100TX PoE ports on the 6097 family. Each creator picks the PoE status and
 * PoE control objects a port gets, then binds their fields to programmer objects. NewPoeStatus and
 * NewPoeControl choose the object types, and SetConfigRW later receives each object and maps its
 * fields through SetCfgRW. Matching uses the exact runtime type, so a subclass of a listed config
 * type is not matched and goes to the base creator. The Old variants differ only in reading
 * voltage, current and temperature through PgmPoeStatusOld instead of PgmPoeStatus.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	/// <summary>
	/// Pairs PortPoe2384Status with the V14 control, whose only bound switches are Enabled and
	/// DoRestart.
	/// </summary>
	public class CfgCreatorPort100TxPoe6097 : CfgCreatorPort100Tx6097
	{
		public CfgCreatorPort100TxPoe6097(int idx, int[] remap)
			: base(idx, remap)
		{
		}

		protected override PortPoeBaseStatus NewPoeStatus()
		{
			return new PortPoe2384Status();
		}

		protected override PortPoeBaseConfig NewPoeControl()
		{
			return new PortPoe2384V14Config();
		}

		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(PortPoe2384Status)))
			{
				var cc = (PortPoe2384Status)c;
				cc.SetReadCache(false);
				// Active here and DoRestart in the control branch both use PgmRegSwitch(31,
				// PortIndex, 0), so the two fields share one address.
				SetCfgRW(() => cc.Active, new PgmRegSwitch(31, PortIndex, 0));
				SetCfgRW(() => cc.Voltage, new PgmPoeStatus(PortIndex, 0));
				SetCfgRW(() => cc.Current, new PgmPoeStatus(PortIndex, 1));
				SetCfgRW(() => cc.Temperature, new PgmPoeStatus(PortIndex, 2));
			}
			else if (c.GetType().Equals(typeof(PortPoe2384V14Config)))
			{
				var cc = (PortPoe2384V14Config)c;
				cc.SetReadCache(false);
				// Enable switches sit 16 above the restart ones: PortIndex 3 gives 19 for Enabled
				// and 3 for DoRestart.
				SetCfgRW(() => cc.Enabled, new PgmRegSwitch(31, 16 + PortIndex, 0));
				SetCfgRW(() => cc.DoRestart, new PgmRegSwitch(31, PortIndex, 0));
			}
			else base.SetConfigRW(c);
		}
	}


	/// <summary>
	/// Creates the same object types as CfgCreatorPort100TxPoe6097; only the programmers for the
	/// three status readings differ.
	/// </summary>
	public class CfgCreatorPort100TxPoe6097OldPoeStatus : CfgCreatorPort100Tx6097
	{
		public CfgCreatorPort100TxPoe6097OldPoeStatus(int idx, int[] remap)
			: base(idx, remap)
		{
		}

		protected override PortPoeBaseStatus NewPoeStatus()
		{
			return new PortPoe2384Status();
		}

		protected override PortPoeBaseConfig NewPoeControl()
		{
			return new PortPoe2384V14Config();
		}

		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(PortPoe2384Status)))
			{
				var cc = (PortPoe2384Status)c;
				cc.SetReadCache(false);
				SetCfgRW(() => cc.Active, new PgmRegSwitch(31, PortIndex, 0));
				SetCfgRW(() => cc.Voltage, new PgmPoeStatusOld(PortIndex, 0));
				SetCfgRW(() => cc.Current, new PgmPoeStatusOld(PortIndex, 1));
				SetCfgRW(() => cc.Temperature, new PgmPoeStatusOld(PortIndex, 2));
			}
			else if (c.GetType().Equals(typeof(PortPoe2384V14Config)))
			{
				var cc = (PortPoe2384V14Config)c;
				cc.SetReadCache(false);
				SetCfgRW(() => cc.Enabled, new PgmRegSwitch(31, 16 + PortIndex, 0));
				SetCfgRW(() => cc.DoRestart, new PgmRegSwitch(31, PortIndex, 0));
			}
			else base.SetConfigRW(c);
		}
	}


	/// <summary>
	/// Only the V20 control is matched here, so PortPoe2384Status falls through to
	/// CfgCreatorPort100TxPoe6097.SetConfigRW and gets the PgmPoeStatus bindings there.
	/// </summary>
	internal class CfgCreatorPort100TxPoe6097v020 : CfgCreatorPort100TxPoe6097
	{
		public CfgCreatorPort100TxPoe6097v020(int idx, int[] remap)
			: base(idx, remap)
		{
		}

		protected override PortPoeBaseStatus NewPoeStatus()
		{
			return new PortPoe2384Status();
		}

		protected override PortPoeBaseConfig NewPoeControl()
		{
			return new PortPoe2384V20Config();
		}

		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(PortPoe2384V20Config)))
			{
				var cc = (PortPoe2384V20Config)c;
				cc.SetReadCache(false);
				// IgnoreDiscovery takes the next block of 16: PortIndex 3 gives 35, beside 19 for
				// Enabled and 3 for DoRestart.
				SetCfgRW(() => cc.IgnoreDiscovery, new PgmRegSwitch(31, 32 + PortIndex, 0));
				SetCfgRW(() => cc.Enabled, new PgmRegSwitch(31, 16 + PortIndex, 0));
				SetCfgRW(() => cc.DoRestart, new PgmRegSwitch(31, PortIndex, 0));
			}
			else base.SetConfigRW(c);
		}
	}


	/// <summary>
	/// Like CfgCreatorPort100TxPoe6097v020, except that its unmatched PortPoe2384Status falls
	/// through to the Old variant and is read with PgmPoeStatusOld.
	/// </summary>
	internal class CfgCreatorPort100TxPoe6097v020OldPoeStatus : CfgCreatorPort100TxPoe6097OldPoeStatus
	{
		public CfgCreatorPort100TxPoe6097v020OldPoeStatus(int idx, int[] remap)
			: base(idx, remap)
		{
		}

		protected override PortPoeBaseStatus NewPoeStatus()
		{
			return new PortPoe2384Status();
		}

		protected override PortPoeBaseConfig NewPoeControl()
		{
			return new PortPoe2384V20Config();
		}

		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(PortPoe2384V20Config)))
			{
				var cc = (PortPoe2384V20Config)c;
				cc.SetReadCache(false);
				SetCfgRW(() => cc.IgnoreDiscovery, new PgmRegSwitch(31, 32 + PortIndex, 0));
				SetCfgRW(() => cc.Enabled, new PgmRegSwitch(31, 16 + PortIndex, 0));
				SetCfgRW(() => cc.DoRestart, new PgmRegSwitch(31, PortIndex, 0));
			}
			else base.SetConfigRW(c);
		}
	}


	/// <summary>
	/// Uses the V24 control, which adds EnabledPoePlus to the V20 switches.
	/// </summary>
	internal class CfgCreatorPort100TxPoe6097v024 : CfgCreatorPort100TxPoe6097
	{
		public CfgCreatorPort100TxPoe6097v024(int idx, int[] remap)
			: base(idx, remap)
		{
		}

		protected override PortPoeBaseStatus NewPoeStatus()
		{
			return new PortPoe2384Status();
		}

		protected override PortPoeBaseConfig NewPoeControl()
		{
			return new PortPoe2384V24Config();
		}

		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(PortPoe2384V24Config)))
			{
				var cc = (PortPoe2384V24Config)c;
				cc.SetReadCache(false);
				SetCfgRW(() => cc.IgnoreDiscovery, new PgmRegSwitch(31, 32 + PortIndex, 0));
				SetCfgRW(() => cc.Enabled, new PgmRegSwitch(31, 16 + PortIndex, 0));
				// EnabledPoePlus takes a fourth block at 48 + PortIndex, for example 51 for
				// PortIndex 3.
				SetCfgRW(() => cc.EnabledPoePlus, new PgmRegSwitch(31, 48 + PortIndex, 0));
				SetCfgRW(() => cc.DoRestart, new PgmRegSwitch(31, PortIndex, 0));
			}
			else base.SetConfigRW(c);
		}
	}
}
