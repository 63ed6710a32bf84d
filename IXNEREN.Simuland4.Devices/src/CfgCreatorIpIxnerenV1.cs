using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    //
    // Version of CfgCreator for IP configuration
    //
    public class CfgCreatorIpIxnerenV1 : CfgCreator
    {
        //
        // Get a list of all configuration objects
        //
        public override List<BaseConfig> GetConfigs()
        {
            // The base list comes first so that anything the parent contributes stays ahead of the
            // IP settings added here.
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
                // Each property is bound to the handler that reads and writes it on the device;
                // the number passed to PgmIpEnable selects which enable flag it handles.
                SetCfgRW(()=>cConfig.Mac, new PgmBasicMacAddr());
                SetCfgRW(()=>cConfig.Ip, new PgmIpAddress());
                SetCfgRW(()=>cConfig.Mask, new PgmIpMask());
                SetCfgRW(()=>cConfig.Gw, new PgmIpGw());
                SetCfgRW(()=>cConfig.IpManagement, new PgmIpEnable(0));
                SetCfgRW(()=>cConfig.IcmpReply, new PgmIpEnable(1));
                SetCfgRW(()=>cConfig.DoBoot, new PgmDoBoot());
                SetCfgRW(()=>cConfig.DoRestart, new PgmDoRestart());
                
                // The management VLAN settings use PgmMgmtVlan, with 0, 1 and 2 selecting the
                // enable flag, the VID and the PID respectively.
                SetCfgRW(()=>cConfig.VlanEnable, new PgmMgmtVlan(0));
                SetCfgRW(()=>cConfig.Vid, new PgmMgmtVlan(1));
                SetCfgRW(()=>cConfig.Pid, new PgmMgmtVlan(2));
            }
            else
                //
                // Fall back to parent
                //
                base.SetConfigRW(c);
        }
    }
}
