/*
 * Adds a TcpTrapTableConfig to the base configs. In SetConfigRW it stamps that table with the
 * constructor's index and name and binds StateChangeTrap to a PgmTrapSnmpEnable built from a
 * dotted string and that index.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorTrapTcp : CfgCreator
	{
		public int MyIdx;
		public string MyName;

		public CfgCreatorTrapTcp(int idx, string n)
		{
			MyIdx = idx;
			MyName = n;
		}

		public override List<BaseConfig> GetConfigs()
		{
			List<BaseConfig> r = base.GetConfigs();
			r.Add(new TcpTrapTableConfig());
			return r;
		}

		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(TcpTrapTableConfig)))
			{
				TcpTrapTableConfig cc = (TcpTrapTableConfig)c;
				cc.Index = MyIdx;
				cc.TrapName = MyName;
				SetCfgRW(() => cc.StateChangeTrap, new PgmTrapSnmpEnable("7.2.2.2.1.10", MyIdx));
			}
			else
			{
				base.SetConfigRW(c);
			}
		}
	}
}
