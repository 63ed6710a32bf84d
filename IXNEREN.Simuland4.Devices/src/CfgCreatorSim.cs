/*
 * Adds a SIM settings config and a SIM status config to the base list and binds each to its own
 * accessor family. Pin and Puk go through PgmSimSNMP 1 and 2, while Signal and PinStatus use
 * PgmBasicSNMP 1 and 2, so the same numbers reach different accessors depending on the type.
 */
using ShareIxneren;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
  public class CfgCreatorSim : CfgCreator
  {
    public override List<BaseConfig> GetConfigs()
    {
      List<BaseConfig> returnList = base.GetConfigs();
      
      returnList.Add(new GsmSimConfig());
      returnList.Add(new GsmSimStatus());

      return returnList;
    }

    protected override void SetConfigRW(BaseConfig c)
    {
      if(c.GetType().Equals(typeof(GsmSimConfig)))
      {
        GsmSimConfig simCfg = (GsmSimConfig) c;
        SetCfgRW(() => simCfg.Pin, new PgmSimSNMP(1));
        SetCfgRW(() => simCfg.Puk, new PgmSimSNMP(2));
      }
      else if(c.GetType().Equals(typeof(GsmSimStatus)))
      {
        GsmSimStatus simCfg = (GsmSimStatus) c;
        SetCfgRW(() => simCfg.Signal   , new PgmBasicSNMP(1));
        SetCfgRW(() => simCfg.PinStatus, new PgmBasicSNMP(2));
      }
      else base.SetConfigRW(c);
    }
  }
}
