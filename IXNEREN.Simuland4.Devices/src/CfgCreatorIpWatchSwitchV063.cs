/*
 * Builds the indexed watchdog-switch config like CfgCreatorIpWatchSwitchV055, differing only in
 * the PoE config type, IpWatchSwitchPoeConfigV063, which is bound to the same PgmIpWatchdogSNMP
 * numbers 2 to 5. Without PoE, the plain IpWatchSwitchConfig is bound to PgmIpWatchdogSwitch with
 * Ip on 2 and Retry on 1.
 */
using ShareIxneren;
using System;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
  public class CfgCreatorIpWatchSwitchV063 : CfgCreatorIndex
  {
    bool WithPoe;
    string PortName;
    protected int[] Remap;
    
    public CfgCreatorIpWatchSwitchV063(int idx, bool withPoe, string pname) : base(idx)
    {
      WithPoe = withPoe;
      PortName = pname;
    }

    /// <summary>
    /// The two-argument constructor sets PortName to empty, so a PoE config it creates has no port
    /// name.
    /// </summary>
    public CfgCreatorIpWatchSwitchV063(int idx, bool withPoe):base(idx)
    {
      WithPoe = withPoe;
      PortName = "";
    }

    protected override IndexConfig NewIndexConfig()
    {
      return WithPoe ? new IpWatchSwitchPoeConfigV063() { PortName = PortName } : new IpWatchSwitchConfig(){PortName = ""};
    }

    protected override void SetConfigRW(BaseConfig c)
    {
      if(c.GetType().Equals(typeof(IpWatchSwitchConfig)))
      {
        IpWatchSwitchConfig cfg = (IpWatchSwitchConfig)c; 
        SetCfgRW(() => cfg.Ip,    new PgmIpWatchdogSwitch(Idx, 2));
        SetCfgRW(() => cfg.Retry, new PgmIpWatchdogSwitch(Idx, 1));

      }
      else if(c.GetType().Equals(typeof(IpWatchSwitchPoeConfigV063)))
      {
        IpWatchSwitchPoeConfigV063 cfg = (IpWatchSwitchPoeConfigV063) c;
        // Ip alone carries typeof(IpAddr) as an extra argument to its accessor.
        SetCfgRW(() => cfg.Ip,                new PgmIpWatchdogSNMP(Idx, 2, typeof(IpAddr)));
        SetCfgRW(() => cfg.Retry,             new PgmIpWatchdogSNMP(Idx, 3));
        SetCfgRW(() => cfg.RestartPoeEnable,  new PgmIpWatchdogSNMP(Idx, 4));
        SetCfgRW(() => cfg.RestartPoeTimeout, new PgmIpWatchdogSNMP(Idx, 5));
      }
      else
        base.SetConfigRW(c);
    }
  }
}
