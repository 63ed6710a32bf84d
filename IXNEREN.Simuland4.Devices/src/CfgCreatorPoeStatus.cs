/*
 * Adds one HighPoeStatus to the inherited config list and binds its Firmware property to an
 * SnmpPoeVersion built with 11. SetReadCache(false) is called on the object before binding, and
 * other types go to CfgCreator.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    class CfgCreatorPoeStatus : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> found = base.GetConfigs();

            found.Add(new HighPoeStatus());

            return found;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(HighPoeStatus)))
            {
                HighPoeStatus cc = (HighPoeStatus)c;
                cc.SetReadCache(false);

                SetCfgRW(() => cc.Firmware, new SnmpPoeVersion(11));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
