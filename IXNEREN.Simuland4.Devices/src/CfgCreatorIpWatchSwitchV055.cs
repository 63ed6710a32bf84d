/*
 * Follows the same structure as CfgCreatorIpWatchSwitch, but the PoE case uses
 * IpWatchSwitchPoeConfigV055 and binds it through PgmIpWatchdogSNMP, while the plain case keeps
 * IpWatchSwitchConfig with PgmIpWatchdogSwitch. The two accessors number fields differently: Retry
 * is 1 for the plain switch but 3 for the SNMP one, while Ip is 2 in both.
 */
using ShareIxneren;
using System;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
  public class CfgCreatorIpWatchSwitchV055:CfgCreatorIndex
  {
    bool WithPoe;
    string PortName;
    protected int[] Remap;
    
    public CfgCreatorIpWatchSwitchV055(int idx, bool withPoe, string pname) : base(idx)
    {
      WithPoe = withPoe;
      PortName = pname;
    }

    public CfgCreatorIpWatchSwitchV055(int idx, bool withPoe):base(idx)
    {
      WithPoe = withPoe;
      PortName = "";
    }

    protected override IndexConfig NewIndexConfig()
    {
      // As with the other switch creators, pname is kept only for the PoE variant.
      return WithPoe ? new IpWatchSwitchPoeConfigV055() { PortName = PortName } : new IpWatchSwitchConfig(){PortName = ""};
    }

    protected override void SetConfigRW(BaseConfig c)
    {
      if(c.GetType().Equals(typeof(IpWatchSwitchConfig)))
      {
        IpWatchSwitchConfig cfg = (IpWatchSwitchConfig)c;
        SetCfgRW(() => cfg.Ip,    new PgmIpWatchdogSwitch(Idx, 2));
        SetCfgRW(() => cfg.Retry, new PgmIpWatchdogSwitch(Idx, 1));

      }
      else if(c.GetType().Equals(typeof(IpWatchSwitchPoeConfigV055)))
      {
        IpWatchSwitchPoeConfigV055 cfg = (IpWatchSwitchPoeConfigV055) c;
        // Only Ip passes typeof(IpAddr) as a third argument. The other three PoE fields use the
        // two-argument form.
        SetCfgRW(() => cfg.Ip,                new PgmIpWatchdogSNMP(Idx, 2, typeof(IpAddr)));
        SetCfgRW(() => cfg.Retry,             new PgmIpWatchdogSNMP(Idx, 3));
        SetCfgRW(() => cfg.RestartPoeEnable,  new PgmIpWatchdogSNMP(Idx, 4));
        SetCfgRW(() => cfg.RestartPoeTimeout, new PgmIpWatchdogSNMP(Idx, 5));
      }
      else base.SetConfigRW(c);
    }
  }
}
