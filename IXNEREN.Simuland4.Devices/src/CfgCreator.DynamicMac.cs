/*
 * Adds one dynamic MAC list status object to the base configs and binds its Items property to a
 * list accessor built from a port remap array and a port name array. The two creators are
 * identical except for the accessor class they construct.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorDynamicMac : CfgCreator
    {
        int[] PortRemap;
        String[] PortNames;
        /// <summary>
        /// Both arrays are kept by reference and handed to the list accessor each time SetConfigRW
        /// binds a DynamicMacListStatus.
        /// </summary>
        public CfgCreatorDynamicMac(int[] remap, String[] pname)
        {
            PortRemap = remap;
            PortNames = pname;
        }
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> ret = base.GetConfigs();
            ret.Add(new DynamicMacListStatus());
            return ret;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(DynamicMacListStatus)))
            {
                DynamicMacListStatus cc = (DynamicMacListStatus)c;
                cc.SetReadCache(false);
                SetCfgRW(() => cc.Items, new PgmDynamicMacList(PortRemap, PortNames));
                return;
            }
            base.SetConfigRW(c);
        }
    }
    public class CfgCreatorDynamicMac10S : CfgCreator
    {
        int[] PortRemap;
        String[] PortNames;
        public CfgCreatorDynamicMac10S(int[] remap, String[] pname)
        {
            PortRemap = remap;
            PortNames = pname;
        }
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> ret = base.GetConfigs();
            ret.Add(new DynamicMacListStatus());
            return ret;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(DynamicMacListStatus)))
            {
                DynamicMacListStatus cc = (DynamicMacListStatus)c;
                cc.SetReadCache(false);
                // This is the only difference from CfgCreatorDynamicMac: the 10S list accessor is
                // built from the same remap and name arrays.
                SetCfgRW(() => cc.Items, new PgmDynamicMacList10S(PortRemap, PortNames));
                return;
            }
            base.SetConfigRW(c);
        }
    }
}
