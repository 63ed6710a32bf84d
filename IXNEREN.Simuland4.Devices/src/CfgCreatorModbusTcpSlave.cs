/*
 * Adds one Modbus TCP slave config and binds its Enable and Port properties to PgmModbus
 * accessors; it takes no index, and other config types go to the base class.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorModbusTcpSlave : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            configs.Add(new ModbusTcpSlaveConfig());
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(ModbusTcpSlaveConfig)))
            {
                ModbusTcpSlaveConfig cc = (ModbusTcpSlaveConfig)c;
                // The one-argument PgmModbus form is used because there is no per-instance index.
                SetCfgRW(() => cc.Enable, new PgmModbus(2));
                SetCfgRW(() => cc.Port, new PgmModbus(3));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
