/*
 * Configures a Delta3 variant with 32 cameras. After the base blocks, AddExtension adds a licence
 * block, then three V-Alert bus blocks and three Pelco bus blocks, with no version checks.
 */
using DeviceGenerator;

namespace IXNEREN.Simuland4.Devices
{
  public class DeviceObretoDelta3VAlert : DeviceObretoDelta3
  {
    public DeviceObretoDelta3VAlert()
      : base() { }
    public DeviceObretoDelta3VAlert(int v)
      : base(v) { }
    public DeviceObretoDelta3VAlert(int v, string con)
      : base(v, con) { }
    public DeviceObretoDelta3VAlert(int v, Connection con)
      : base(v, con) { }
    protected override void InitConfig()
    {
      base.InitConfig();
    }
    protected override void AddExtension()
    {
      base.AddExtension();
      CfgCreatorLicence licenceCc = new CfgCreatorLicence();
      AddFromCreator(licenceCc);
      // Both loops use the fixed bound 3, not TotalBuses.
      for (int b = 0; b < 3; b++)
      {
        CfgCreatorAppVAlertBuses busCc = new CfgCreatorAppVAlertBuses(b, string.Format("Bus {0}", (b + 1)));
        AddFromCreator(busCc);
      }
      for (int pb = 0; pb < 3; pb++)
      {
        CfgCreatorAppPelcoBuses pelcoBusCc = new CfgCreatorAppPelcoBuses(pb, string.Format("Bus {0}", (pb + 1)));
        AddFromCreator(pelcoBusCc);
      }
    }
    protected override int CamCount
    {
      get
      {
        return 32;
      }
    }
    protected override int RemapRows
    {
      get { return 256; }
    }
  }
}
