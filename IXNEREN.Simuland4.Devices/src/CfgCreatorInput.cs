/*
 * Represents one input, identified by MyIdx, and appends an InStatus to the base configuration
 * list. When SetConfigRW meets that InStatus, it stamps it with MyIdx and binds Label, State and
 * Mode to SnmpIn accessors numbered 2, 3 and 4 for that index.
 */
using System;
using System.Linq.Expressions;
using ShareIxneren;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
  public class CfgCreatorInput : CfgCreator
  {
    public int MyIdx;
    public string MyName;

    public CfgCreatorInput(int idx, string n)
    {
      MyIdx = idx;
      MyName = n;
    }

    public override List<BaseConfig> GetConfigs()
    {
      List<BaseConfig> retValue = base.GetConfigs();

      retValue.Add(new InStatus());

      return retValue;
    }

    protected override void SetConfigRW(BaseConfig c)
    {
      if (c.GetType().Equals(typeof(InStatus)))
      {
        InStatus inCfg = (InStatus)c;
        inCfg.Index = MyIdx;
        // Here the per-field number is the first argument and MyIdx the second, the reverse of the
        // PgmApnSNMP calls.
        SetCfgRW(() => inCfg.Label, new SnmpIn(2, MyIdx));
        SetCfgRW(() => inCfg.State, new SnmpIn(3, MyIdx));
        SetCfgRW(() => inCfg.Mode,  new SnmpIn(4, MyIdx));
      }
      else base.SetConfigRW(c);
    }
  }
}
