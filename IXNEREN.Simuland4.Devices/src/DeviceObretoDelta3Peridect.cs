/*
 * Configures a Delta3 variant with 32 cameras, three buses and 512 remap rows. AddExtension
 * appends, after the base blocks, bus, group, output and licence creators through AddFromCreator,
 * and which of them appear depends on Version.
 */
using DeviceGenerator;
using System;

namespace IXNEREN.Simuland4.Devices
{
  public class DeviceObretoDelta3Peridect : DeviceObretoDelta3
  {
    public DeviceObretoDelta3Peridect()
      : base() { }
    public DeviceObretoDelta3Peridect(int v)
      : base(v) { }
    public DeviceObretoDelta3Peridect(int v, string con)
      : base(v, con) { }
    public DeviceObretoDelta3Peridect(int v, Connection con)
      : base(v, con) { }
    protected override void InitConfig()
    {
      base.InitConfig();
    }
    protected override int CamCount
    {
      get
      {
        return 32;
      }
    }
    protected override int CamCustomURLsCount
    {
      get
      {
        // Version 21 and later allow 16 custom camera URLs; older versions allow 8.
        return Version >= 21 ? 16 : 8;
      }
    }
    protected override int RemapRows
    {
      get { return 512; }
    }
    public override int TotalBuses
    {
      get
      {
        return 3;
      }
    }
    protected override void AddExtension()
    {
      base.AddExtension();
      // Bus blocks use the V2 creator from Version 18 and the V1 creator for 15 to 17; below 15
      // there are none. Both loops follow TotalBuses, giving one block per bus labelled from 'Bus
      // 1'.
      if (Version >= 18)
      {
        //! Bus V2
        for (int b = 0; b < TotalBuses; b++)
        {
          CfgCreatorAppPeridectV02Buses btusCc = new CfgCreatorAppPeridectV02Buses(b, string.Format("Bus {0}", (b + 1)));
          AddFromCreator(btusCc);
        }
      }
      else if (Version >= 15)
      {
        //! Bus V1
        for (int b = 0; b < TotalBuses; b++)
        {
          CfgCreatorAppPeridectV01Buses busCc = new CfgCreatorAppPeridectV01Buses(b, string.Format("Bus {0}", (b + 1)));
          AddFromCreator(busCc);
        }
      }
      //! Group V1
      for (int g = 0; g < 64; g++)
      {
        // Sixty-four group blocks are added for every version, with zero-based index g and
        // displayed number g + 1.
        CfgCreatorAppPeridectV01Groups groupCc = new CfgCreatorAppPeridectV01Groups(g, "Group", (g + 1));
        AddFromCreator(groupCc);
      }
      if (Version >= 15)
      {
        //! Outputs V1
        for (int o = 0; o < TotalBuses; o++)
        {
          // One output block per bus from Version 15, labelled for example 'Bus 2 / PVJ' when o =
          // 1.
          CfgCreatorAppPeridectV01Outputs busCc = new CfgCreatorAppPeridectV01Outputs(o, string.Format("Bus {0} / PVJ", (o + 1)));
          AddFromCreator(busCc);
        }
      }
      if (Version >= 16)
      {
        // A licence block is added only from Version 16.
        CfgCreatorLicence licence = new CfgCreatorLicence();
        AddFromCreator(licence);
      }
    }
  }
}
