/*
 * Appends one IpIxnerenEvaConfig to the base list and binds eight of its properties to the Pgm
 * accessors. IpManagement and IcmpReply are told apart by the PgmIpEnable argument, 0 and 1.
 */
using ShareIxneren;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
  /// <summary>
  /// Internal class. It binds the same IP fields as CfgCreatorIpIxneren, but on its own config
  /// type.
  /// </summary>
  class CfgCreatorIpIxnerenEva : CfgCreator
  {
    public override List<BaseConfig> GetConfigs()
    {
      List<BaseConfig> returnList = base.GetConfigs();
      
      returnList.Add(new IpIxnerenEvaConfig());

      return returnList;
    }

    protected override void SetConfigRW(BaseConfig c)
    {
      // Only the exact IpIxnerenEvaConfig type is matched here. A plain IpIxnerenConfig passed to
      // this creator would go to the base binding, not to the accessors below.
      if (c.GetType().Equals(typeof(IpIxnerenEvaConfig)))
      {
        IpIxnerenEvaConfig ipCfg = (IpIxnerenEvaConfig)c;
        SetCfgRW(() => ipCfg.Mac, new PgmBasicMacAddr());
        SetCfgRW(() => ipCfg.Ip, new PgmIpAddress());
        SetCfgRW(() => ipCfg.Mask, new PgmIpMask());
        SetCfgRW(() => ipCfg.Gw, new PgmIpGw());
        SetCfgRW(() => ipCfg.IpManagement, new PgmIpEnable(0));
        SetCfgRW(() => ipCfg.IcmpReply, new PgmIpEnable(1));
        SetCfgRW(() => ipCfg.DoBoot, new PgmDoBoot());
        SetCfgRW(() => ipCfg.DoRestart, new PgmDoRestart());
      }
      else
        base.SetConfigRW(c);
    }
  }
}
