/*
 * Adds a single IgmpV24Config to the base list, as CfgCreatorIgmp does, but binds its Enabled flag
 * through PgmIgmpSNMP with argument 1 instead of PgmIgmp. Other config types go to the base class.
 */
using ShareIxneren;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
  public class CfgCreatorIgmpV57 : CfgCreator
  {
    public override List<BaseConfig> GetConfigs()
    {
      List<BaseConfig> returnList = base.GetConfigs();
      returnList.Add(new IgmpV24Config());
      return returnList;
    }

    protected override void SetConfigRW(BaseConfig c)
    {
      if (c.GetType().Equals(typeof(IgmpV24Config)))
      {
        IgmpV24Config igmpCfg = (IgmpV24Config)c;
        SetCfgRW(() => igmpCfg.Enabled, new PgmIgmpSNMP(1));
      }
      else
        base.SetConfigRW(c);
    }
  }
}
