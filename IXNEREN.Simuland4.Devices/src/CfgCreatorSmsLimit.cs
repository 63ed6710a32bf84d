/*
 * Adds one GsmSmsLimit to the base configuration list and binds only its TxLimit property, through
 * PgmSmsLimitSNMP with number 4. Any other config type is left to the base class.
 */
using ShareIxneren;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
  public class CfgCreatorSmsLimit : CfgCreator
  {
    public override List<BaseConfig> GetConfigs()
    {
      List<BaseConfig> returnList = base.GetConfigs();

      returnList.Add(new GsmSmsLimit());

      return returnList;
    }

    protected override void SetConfigRW(BaseConfig c)
    {
      if (c.GetType().Equals(typeof(GsmSmsLimit)))
      {
        GsmSmsLimit simCfg = (GsmSmsLimit)c;
        SetCfgRW(() => simCfg.TxLimit, new PgmSmsLimitSNMP(4));
      }
      else
        base.SetConfigRW(c);
    }
  }
}
