
/*
 * Exposes basic sensor information as one SensBasicConfig. GetConfigs appends it to the base list,
 * and SetConfigRW binds its four fields to PgmSensBasic items, passing other config types to
 * CfgCreator.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Sensor info: Product, Id, Version and Description map to PgmSensBasic items 1 to 4.
    /// </summary>
    public class CfgCreatorSensBasic : CfgCreator
    {
        public CfgCreatorSensBasic() 
        {
        }
        public override List<BaseConfig> GetConfigs() {
            List<BaseConfig> l = base.GetConfigs();

            l.Add(new SensBasicConfig());

            return l; }
        protected override void SetConfigRW(BaseConfig c) {
            if (c.GetType().Equals(typeof(SensBasicConfig)))
            {
                SensBasicConfig c2 = (SensBasicConfig)c;
                // Numbering starts at 1 here, not at 0 as in the ring and SMTP creators.
                SetCfgRW(() => c2.Product, new PgmSensBasic(1));
                SetCfgRW(() => c2.Id, new PgmSensBasic(2));
                SetCfgRW(() => c2.Version, new PgmSensBasic(3));
                SetCfgRW(() => c2.Description, new PgmSensBasic(4));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
