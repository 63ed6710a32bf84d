/*
 * Creates a Modbus bus table config for one bus index and name and binds its Mode property to a
 * PgmModbus accessor; SetConfigRW passes any other config type to the base class.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorModbusBus : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorModbusBus(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            configs.Add(new ModbusBusTableConfig());
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(ModbusBusTableConfig)))
            {
                ModbusBusTableConfig cc = (ModbusBusTableConfig)c;
                cc.Index = MyIdx;
                cc.Name = MyName;
                // For MyIdx = 1, Mode is bound to PgmModbus(6, 2, 1); only the index varies
                // between instances.
                SetCfgRW(() => cc.Mode, new PgmModbus(6, 2, MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
