/*
 * Adds one IpIxnerenEipiConfig to the base list and binds the same MAC, IP, mask, gateway, enable
 * and boot/restart properties as CfgCreatorIpIxneren, plus a DHCP flag and VLAN settings. The
 * exact-type check means only IpIxnerenEipiConfig itself takes this path; anything else is bound
 * by the base class.
 */
using ShareIxneren;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
  public class CfgCreatorIpIxnerenEipi : CfgCreator
  {
    public override List<BaseConfig> GetConfigs()
    {
      List<BaseConfig> returnList = base.GetConfigs();
      returnList.Add(new IpIxnerenEipiConfig());
      return returnList;
    }

    protected override void SetConfigRW(BaseConfig c)
    {
      if (c.GetType().Equals(typeof(IpIxnerenEipiConfig)))
      {
        IpIxnerenEipiConfig ipCfg = (IpIxnerenEipiConfig)c;
        SetCfgRW(() => ipCfg.Mac, new PgmBasicMacAddr());
        SetCfgRW(() => ipCfg.Ip, new PgmIpAddress());
        SetCfgRW(() => ipCfg.Mask, new PgmIpMask());
        SetCfgRW(() => ipCfg.Gw, new PgmIpGw());
        SetCfgRW(() => ipCfg.IpManagement, new PgmIpEnable(0));
        SetCfgRW(() => ipCfg.IcmpReply, new PgmIpEnable(1));
        // UseDhcp continues the PgmIpEnable numbering with 2. The three VLAN properties use
        // PgmIpVlan with 1 to 3.
        SetCfgRW(() => ipCfg.UseDhcp, new PgmIpEnable(2));
        SetCfgRW(() => ipCfg.VlanEnabled, new PgmIpVlan(1));
        SetCfgRW(() => ipCfg.VlanId, new PgmIpVlan(2));
        SetCfgRW(() => ipCfg.VlanPriority, new PgmIpVlan(3));
        SetCfgRW(() => ipCfg.DoBoot, new PgmDoBoot());
        SetCfgRW(() => ipCfg.DoRestart, new PgmDoRestart());
      }
      else
        base.SetConfigRW(c);
    }
  }
}
