/*
 * Creates a Modbus RTU slave table config for one slave index and name and binds its enable flag
 * and slave id to PgmModbus accessors; other config types go to the base class.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorModbusRtuSlave : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorModbusRtuSlave(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }
        //------------
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            configs.Add(new ModbusRtuSlaveTableConfig());
            return configs;
        }
        //------------
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(ModbusRtuSlaveTableConfig)))
            {
                ModbusRtuSlaveTableConfig cc = (ModbusRtuSlaveTableConfig)c;
                cc.Index = MyIdx;
                cc.Name = MyName;
                // Both accessors use first argument 6, with second arguments 5 and 6; for MyIdx =
                // 0, SlaveId is PgmModbus(6, 6, 0).
                SetCfgRW(() => cc.SlaveEnable, new PgmModbus(6, 5, MyIdx));
                SetCfgRW(() => cc.SlaveId,     new PgmModbus(6, 6, MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
