using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    //
    // Version of CfgCreator for IP configuration
    // of the RSTP based managed switch
    //
    public class CfgCreatorIpIxnerenV55 : CfgCreator
    {
        //
        // Get a list of all configuration objects
        //
        public override List<BaseConfig> GetConfigs()
        {
            // The parent's objects are kept and the IP settings object is appended after them.
            List<BaseConfig> LRet = base.GetConfigs();

            //
            // Add IP and MAC address and restart allowed
            //
            LRet.Add(new IpIxnerenConfigV55());
            return(LRet);
        }

        //
        // Read the current configuration into a C# programming-friendly object.
        //
        protected override void SetConfigRW(BaseConfig c)
        {
            //
            // What kind of object have we been given?
            //
            if(c.GetType().Equals(typeof(IpIxnerenConfigV55)))
            {
                //
                // Retrieve IP configuration
                //  Establish actions for each IP configuration element
                //
                IpIxnerenConfigV55 cConfig = (IpIxnerenConfigV55) c;
                // The address and boot bindings match the other IP creators; only the VLAN
                // handlers differ.
                SetCfgRW(()=>cConfig.Mac, new PgmBasicMacAddr());
                SetCfgRW(()=>cConfig.Ip, new PgmIpAddress());
                SetCfgRW(()=>cConfig.Mask, new PgmIpMask());
                SetCfgRW(()=>cConfig.Gw, new PgmIpGw());
                SetCfgRW(()=>cConfig.IpManagement, new PgmIpEnable(0));
                SetCfgRW(()=>cConfig.IcmpReply, new PgmIpEnable(1));
                SetCfgRW(()=>cConfig.DoBoot, new PgmDoBoot());
                SetCfgRW(()=>cConfig.DoRestart, new PgmDoRestart());

                // Here the management VLAN is read and written through PgmNetworkSNMP entries 20,
                // 21 and 22 instead of PgmMgmtVlan, even though the config type is the same as in
                // CfgCreatorIpIxnerenV1.
                SetCfgRW(()=>cConfig.VlanEnable, new PgmNetworkSNMP(20));
                SetCfgRW(()=>cConfig.Vid, new PgmNetworkSNMP(21));
                SetCfgRW(()=>cConfig.Pid, new PgmNetworkSNMP(22));
            }
            else
                //
                // Fall back to parent
                //
                base.SetConfigRW(c);
        }
    }
}
