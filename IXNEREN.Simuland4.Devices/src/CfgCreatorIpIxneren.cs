/*
 * Adds one IpIxnerenConfig to the base configuration list and binds its MAC, address, mask,
 * gateway, enable and boot/restart properties to program accessors. IpManagement and IcmpReply
 * share PgmIpEnable and are told apart only by its argument, 0 and 1; the other accessors take no
 * arguments. Any other config type goes to the base binding.
 */
using ShareIxneren;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
  public class CfgCreatorIpIxneren : CfgCreator
  {
    public override List<BaseConfig> GetConfigs()
    {
      List<BaseConfig> returnList = base.GetConfigs();
      returnList.Add(new IpIxnerenConfig());
      return returnList;
    }

    protected override void SetConfigRW(BaseConfig c)
    {
      if (c.GetType().Equals(typeof(IpIxnerenConfig)))
      {
        IpIxnerenConfig ipCfg = (IpIxnerenConfig)c;
        SetCfgRW(() => ipCfg.Mac,          new PgmBasicMacAddr());
        SetCfgRW(() => ipCfg.Ip,           new PgmIpAddress());
        SetCfgRW(() => ipCfg.Mask,         new PgmIpMask());
        SetCfgRW(() => ipCfg.Gw,           new PgmIpGw());
        SetCfgRW(() => ipCfg.IpManagement, new PgmIpEnable(0));
        SetCfgRW(() => ipCfg.IcmpReply,    new PgmIpEnable(1));
        SetCfgRW(() => ipCfg.DoBoot,       new PgmDoBoot());
        SetCfgRW(() => ipCfg.DoRestart,    new PgmDoRestart());
      }
      else
        base.SetConfigRW(c);
    }
  }
}
