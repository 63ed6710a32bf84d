/*
 * Represents one output at index MyIdx. It appends an OutStatus to the base list and, on binding,
 * ties Label, State and Mode to SnmpOut accessors 2, 3 and 4 for the same index. Other config
 * types are handed to the base class.
 */
using ShareIxneren;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
  public class CfgCreatorOutput : CfgCreator
  {
    public int MyIdx;
    public string MyName;

    public CfgCreatorOutput(int idx, string n)
    {
      MyIdx = idx;
      MyName = n;
    }

    public override List<BaseConfig> GetConfigs()
    {
      List<BaseConfig> retValue = base.GetConfigs();

      retValue.Add(new OutStatus());

      return retValue;
    }

    protected override void SetConfigRW(BaseConfig c)
    {
      if (c.GetType().Equals(typeof(OutStatus)))
      {
        OutStatus outCfg = (OutStatus)c;
        // GetConfigs does not set Index; the config gets MyIdx here, during binding.
        outCfg.Index = MyIdx;
        SetCfgRW(() => outCfg.Label, new SnmpOut(2, MyIdx));
        SetCfgRW(() => outCfg.State, new SnmpOut(3, MyIdx));
        SetCfgRW(() => outCfg.Mode, new SnmpOut(4, MyIdx));
      }
      else base.SetConfigRW(c);
    }
  }
}
