/*
 * Produces the indexed configuration for one IP watchdog switch port, picking a PoE or a plain
 * config type from the constructor's withPoe flag. NewIndexConfig creates that config, and
 * SetConfigRW binds its properties to PgmIpWatchdogSwitch accessors for the stored Idx, with
 * Retry, Ip and RestartPoe on numbers 1, 2 and 3.
 */
using ShareIxneren;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
  public class CfgCreatorIpWatchSwitch : CfgCreatorIndex
  {
    bool WithPoe;
    string PortName;
    protected int[] Remap;

    public CfgCreatorIpWatchSwitch(int idx, bool withPoe, string pname):base(idx)
    {
      WithPoe = withPoe;
      PortName = pname;
    }

    /// <summary>
    /// PortName is left empty here, so even a PoE config built through this constructor gets an
    /// empty name.
    /// </summary>
    public CfgCreatorIpWatchSwitch(int idx, bool withPoe) : base(idx)
    {
      WithPoe = withPoe;
      PortName = "";
    }

    protected override IndexConfig NewIndexConfig()
    {
      // Only the PoE variant carries the given port name. The plain variant always gets an empty
      // one, so for withPoe false the pname argument has no effect.
      return WithPoe ? new IpWatchSwitchPoeConfig() { PortName = PortName } : new IpWatchSwitchConfig() { PortName = "" };
    }

    protected override void SetConfigRW(BaseConfig c)
    {
      if(c.GetType().Equals(typeof(IpWatchSwitchConfig)))
      {
        IpWatchSwitchConfig cfg = (IpWatchSwitchConfig)c; 
        SetCfgRW(() => cfg.Ip,    new PgmIpWatchdogSwitch(Idx, 2));
        SetCfgRW(() => cfg.Retry, new PgmIpWatchdogSwitch(Idx, 1));

      }
      else if(c.GetType().Equals(typeof(IpWatchSwitchPoeConfig)))
      {
        IpWatchSwitchPoeConfig cfg = (IpWatchSwitchPoeConfig) c;
        SetCfgRW(() => cfg.RestartPoe, new PgmIpWatchdogSwitch(Idx, 3));
        SetCfgRW(() => cfg.Ip,         new PgmIpWatchdogSwitch(Idx, 2));
        SetCfgRW(() => cfg.Retry,      new PgmIpWatchdogSwitch(Idx, 1));
      }
      else
        base.SetConfigRW(c);
    }
  }
}
