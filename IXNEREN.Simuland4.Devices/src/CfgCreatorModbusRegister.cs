/*
 * Creates one Modbus register table config, choosing between two config types by the
 * FullAddressRange flag, and binds its type, address, count and word-order properties to PgmModbus
 * accessors for the given register index. SetConfigRW handles either type with the same bindings
 * and sends any other config to the base class.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorModbusRegister : CfgCreator
    {
        public int MyIdx;
        public string MyName;
        public bool FullAddressRange;

        public CfgCreatorModbusRegister(int idx, string n, bool fullAddressRange = false)
        {
            MyIdx = idx;
            MyName = n;
            FullAddressRange = fullAddressRange;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            // With fullAddressRange left at its default of false, the plain
            // ModbusRegisterTableConfig is created; true selects ModbusRegisterTableConfigV01.
            if (FullAddressRange)
            {
                configs.Add(new ModbusRegisterTableConfigV01());
            }
            else
            {
                configs.Add(new ModbusRegisterTableConfig());
            }
            
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(ModbusRegisterTableConfig)))
            {
                ModbusRegisterTableConfig cc = (ModbusRegisterTableConfig)c;
                cc.Index = MyIdx;
                cc.Name = MyName;
                // The second argument runs from 2 to 5 across the four properties; for MyIdx = 4,
                // Address is PgmModbus(23, 3, 4).
                SetCfgRW(() => cc.Type, new PgmModbus(23, 2, MyIdx));
                SetCfgRW(() => cc.Address, new PgmModbus(23, 3, MyIdx));
                SetCfgRW(() => cc.Count, new PgmModbus(23, 4, MyIdx));
                SetCfgRW(() => cc.ReverseWordOrder, new PgmModbus(23, 5, MyIdx));
            }
            else if (c.GetType().Equals(typeof(ModbusRegisterTableConfigV01)))
            {
                // This binds the same four accessors as the plain table branch.
                ModbusRegisterTableConfigV01 cc = (ModbusRegisterTableConfigV01)c;
                cc.Index = MyIdx;
                cc.Name = MyName;
                SetCfgRW(() => cc.Type, new PgmModbus(23, 2, MyIdx));
                SetCfgRW(() => cc.Address, new PgmModbus(23, 3, MyIdx));
                SetCfgRW(() => cc.Count, new PgmModbus(23, 4, MyIdx));
                SetCfgRW(() => cc.ReverseWordOrder, new PgmModbus(23, 5, MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
