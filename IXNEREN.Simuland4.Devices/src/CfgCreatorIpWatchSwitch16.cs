/*
 * Builds one IP watchdog port entry for the base class's index and binds its fields to
 * PgmIpWatchdogSwitch16 columns. WithPoe picks the PoE config type in NewIndexConfig, and
 * SetConfigRW then matches that exact type. Any other type goes to the base class.
 */
using ShareIxneren;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
  /// <summary>
  /// Same as CfgCreatorIpWatchSwitch, but binds through PgmIpWatchdogSwitch16.
  /// </summary>
  public class CfgCreatorIpWatchSwitch16 : CfgCreatorIndex
  {
    bool WithPoe;
    string PortName;
    protected int[] Remap;
    
    public CfgCreatorIpWatchSwitch16(int idx, bool withPoe, string pname):base(idx)
    {
      WithPoe = withPoe;
      PortName = pname;
    }

    /// <summary>
    /// Without a port name, PortName is empty, so a PoE entry gets an empty name too.
    /// </summary>
    public CfgCreatorIpWatchSwitch16(int idx, bool withPoe) : base(idx)
    {
      WithPoe = withPoe;
      PortName = "";
    }

    protected override IndexConfig NewIndexConfig()
    {
      // The plain config always gets an empty port name.
      return WithPoe ? new IpWatchSwitchPoeConfig(){PortName = PortName} : new IpWatchSwitchConfig() { PortName = ""};
    }

    protected override void SetConfigRW(BaseConfig c)
    {
      // Exact type equality: a PoE entry reaches only the second branch, and a subclass of either
      // type reaches neither.
      if(c.GetType().Equals(typeof(IpWatchSwitchConfig)))
      {
        IpWatchSwitchConfig cfg = (IpWatchSwitchConfig)c; 
        SetCfgRW(() => cfg.Ip,    new PgmIpWatchdogSwitch16(Idx, 2));
        SetCfgRW(() => cfg.Retry, new PgmIpWatchdogSwitch16(Idx, 1));

      }
      else if(c.GetType().Equals(typeof(IpWatchSwitchPoeConfig)))
      {
        IpWatchSwitchPoeConfig cfg = (IpWatchSwitchPoeConfig) c;
        // Columns match the non-16 creator: 1 is Retry, 2 is Ip, 3 is RestartPoe.
        SetCfgRW(() => cfg.RestartPoe, new PgmIpWatchdogSwitch16(Idx, 3));
        SetCfgRW(() => cfg.Ip,         new PgmIpWatchdogSwitch16(Idx, 2));
        SetCfgRW(() => cfg.Retry,      new PgmIpWatchdogSwitch16(Idx, 1));
      }
      else
        base.SetConfigRW(c);
    }
  }
}
