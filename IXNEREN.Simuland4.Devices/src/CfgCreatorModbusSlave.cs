/*
 * Binds one Modbus slave row of table 21. GetConfigs adds a single slave config chosen by
 * HasUnitId, and SetConfigRW later copies MyIdx and MyName into that config and binds each of its
 * fields to a column of row MyIdx. A config of any other type is passed to the base class.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorModbusSlave : CfgCreator
    {
        /// <summary>
        /// Row used by every binding below and copied into the config's Index.
        /// </summary>
        public int MyIdx;
        public string MyName;
        /// <summary>
        /// Selects the V01 config, which adds a UnitId field at column 9.
        /// </summary>
        public bool HasUnitId;

        public CfgCreatorModbusSlave(int idx, string n, bool hasUnitId)
        {
            MyIdx = idx;
            MyName = n;
            HasUnitId = hasUnitId;
        }

        /// <summary>
        /// Defaults to the config without a unit id.
        /// </summary>
        public CfgCreatorModbusSlave(int idx, string n) : this(idx, n, false) { }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            // Only one of the two slave configs is added, so for a given instance SetConfigRW only
            // ever takes one of its two slave branches.
            if (HasUnitId)
            {
                configs.Add(new ModbusSlaveTableConfigV01());
            }
            else
            {
                configs.Add(new ModbusSlaveTableConfig());
            }
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Exact type match: a type derived from either slave config is not matched here and
            // goes to the base handler instead.
            if (c.GetType().Equals(typeof(ModbusSlaveTableConfig)))
            {
                ModbusSlaveTableConfig cc = (ModbusSlaveTableConfig)c;
                cc.Index = MyIdx;
                cc.Name = MyName;
                // Slave table 21, columns 2 and 5 to 8, row MyIdx.
                SetCfgRW(() => cc.Mode, new PgmModbus(21, 2, MyIdx));
                SetCfgRW(() => cc.IpAddress, new PgmModbus(21, 5, MyIdx));
                SetCfgRW(() => cc.Port, new PgmModbus(21, 6, MyIdx));
                SetCfgRW(() => cc.BusIdx, new PgmModbus(21, 7, MyIdx));
                SetCfgRW(() => cc.Id, new PgmModbus(21, 8, MyIdx));
            }
            else if (c.GetType().Equals(typeof(ModbusSlaveTableConfigV01)))
            {
                ModbusSlaveTableConfigV01 cc = (ModbusSlaveTableConfigV01)c;
                cc.Index = MyIdx;
                cc.Name = MyName;
                SetCfgRW(() => cc.Mode, new PgmModbus(21, 2, MyIdx));
                SetCfgRW(() => cc.IpAddress, new PgmModbus(21, 5, MyIdx));
                SetCfgRW(() => cc.Port, new PgmModbus(21, 6, MyIdx));
                SetCfgRW(() => cc.BusIdx, new PgmModbus(21, 7, MyIdx));
                SetCfgRW(() => cc.Id, new PgmModbus(21, 8, MyIdx));
                // Only the V01 config has column 9; the other columns match the branch above.
                SetCfgRW(() => cc.UnitId, new PgmModbus(21, 9, MyIdx));
            }
            else
            {
                // Any other config, such as those from base.GetConfigs, is bound by the base
                // class.
                base.SetConfigRW(c);
            }
        }
    }
}
