/*
 * Creates a Modbus slot table config for one slot index and name and binds its enabled flag, slave
 * index and register index to PgmModbus accessors; other config types go to the base class.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorModbusSlot : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorModbusSlot(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }
        //------------
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            configs.Add(new ModbusSlotTableConfig());
            return configs;
        }
        //------------
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(ModbusSlotTableConfig)))
            {
                ModbusSlotTableConfig cc = (ModbusSlotTableConfig)c;
                cc.Index = MyIdx;
                cc.Name = MyName;
                // All three use first argument 25, with second arguments 2 to 4; for MyIdx = 5,
                // RegisterIdx is PgmModbus(25, 4, 5).
                SetCfgRW(() => cc.Enabled, new PgmModbus(25, 2, MyIdx));
                SetCfgRW(() => cc.SlaveIdx, new PgmModbus(25, 3, MyIdx));
                SetCfgRW(() => cc.RegisterIdx, new PgmModbus(25, 4, MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
