/*
 * Delta2-based device that replaces the general MIOS configuration with the V50 layout during
 * InitConfig. It keeps the base bus list for its own Buses property and reports one device output.
 */
using DeviceGenerator;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
  public class DeviceObretoMbus : DeviceObretoDelta2, IBusList
  {
    private BusList _buses;
    public DeviceObretoMbus()
      : base()
    {
    }
    public DeviceObretoMbus(int v)
      : base(v)
    {
    }
    public DeviceObretoMbus(int v, string con)
      : base(v, con)
    {
    }
    public DeviceObretoMbus(int v, Connection con)
      : base(v, con)
    {
    }
    protected override void InitConfig()
    {
      base.InitConfig();
      // The swap runs only when exactly one MiosGeneralBaseConfig exists. That block is removed
      // before the V50 creator adds its own, and the creator's third argument is true when any
      // SyslogBaseConfig is present.
      if (Configs.OfType<MiosGeneralBaseConfig>().Count() == 1)
      {
        Configs.Remove(Configs.OfType<MiosGeneralBaseConfig>().Single());
        CfgCreatorMiosV50 miosCc = new CfgCreatorMiosV50(true, false, Configs.OfType<SyslogBaseConfig>().Count() > 0);
        AddFromCreator(miosCc);
      }
      // Buses returns this captured reference, so it stays null until InitConfig has run.
      _buses = base.Buses;
    }
    protected override int TotalOutputsDev
    {
      get { return 1; }
    }
    public BusList Buses
    {
      get
      {
        return _buses;
      }
    }
  }
}
