using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    //
    // Version of CfgCreator for IP configuration
    //
    public class CfgCreatorIpIxnerenV50 : CfgCreator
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
            LRet.Add(new IpIxnerenConfigV50());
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
            if(c.GetType().Equals(typeof(IpIxnerenConfigV50)))
            {
                //
                // Retrieve IP configuration
                //  Establish actions for each IP configuration element
                //
                IpIxnerenConfigV50 cConfig = (IpIxnerenConfigV50) c;
                // This binding set has no management VLAN entries, so IpIxnerenConfigV50 exposes
                // only the address, enable and boot/restart settings.
                SetCfgRW(()=>cConfig.Mac, new PgmBasicMacAddr());
                SetCfgRW(()=>cConfig.Ip, new PgmIpAddress());
                SetCfgRW(()=>cConfig.Mask, new PgmIpMask());
                SetCfgRW(()=>cConfig.Gw, new PgmIpGw());
                // The same handler type serves both flags: 0 selects IP management and 1 selects
                // ICMP reply.
                SetCfgRW(()=>cConfig.IpManagement, new PgmIpEnable(0));
                SetCfgRW(()=>cConfig.IcmpReply, new PgmIpEnable(1));
                SetCfgRW(()=>cConfig.DoBoot, new PgmDoBoot());
                SetCfgRW(()=>cConfig.DoRestart, new PgmDoRestart());
            }
            else
                //
                // Fall back to parent
                //
                base.SetConfigRW(c);
        }
    }
}
