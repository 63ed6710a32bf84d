/*
 * Abstract base for Gama devices: its InitConfig builds only the basic V55 block, it reports no
 * buses, and it supplies a fixed ConnectionPrefix.
 */
using DeviceGenerator;

namespace IXNEREN.Simuland4.Devices
{
  public abstract class DeviceObretoGama : DeviceIxnerenIp, IEthConnection
  {
    public DeviceObretoGama()
      : base() { }
    public DeviceObretoGama(int v)
      : base(v) { }
    public DeviceObretoGama(int v, Connection con)
      : base(v, con) { }
    public DeviceObretoGama(int v, string con)
      : base(v, con) { }
    protected override void InitConfig()
    {
      // The base InitConfig is not called, so this block, created with false, is the only one
      // added here.
      CfgCreatorBasicIxnerenV55 basicCc = new CfgCreatorBasicIxnerenV55(false);
      AddFromCreator(basicCc);
    }
    protected override void InstallCacheCon()
    {
      base.InstallCacheCon();
    }
    public override int TotalBuses
    {
      get
      {
        return 0;
      }
    }
    public string ConnectionPrefix
    {
      get { return "NEW_"; }
    }
  }
}
