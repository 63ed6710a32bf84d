/*
 * Adds a single IgmpV24Config to the base configuration list and binds its Enabled flag to a
 * PgmIgmp accessor with argument 0. Any other config type is handed to the base class unchanged.
 */
using ShareIxneren;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
  public class CfgCreatorIgmp : CfgCreator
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
        SetCfgRW(() => igmpCfg.Enabled, new PgmIgmp(0));
      }
      else
        base.SetConfigRW(c);
    }
  }
}
