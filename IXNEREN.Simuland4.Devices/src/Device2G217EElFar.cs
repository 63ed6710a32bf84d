/*
 * Adds application and licence configs on top of the Device2G217E configuration, after all of its
 * extension configs.
 */
namespace IXNEREN.Simuland4.Devices
{
  public class Device2G217EElFar : Device2G217E
  {
    public Device2G217EElFar()
    {
    }


    public Device2G217EElFar(int v)
        : base(v)
    {
    }


    public Device2G217EElFar(int v, string con)
        : base(v, con)
    {
    }


    public Device2G217EElFar(int v, Connection con)
        : base(v, con)
    {
    }


    protected override void InitConfig()
    {
      base.InitConfig();
    }


    protected override void AddExtension()
    {
      base.AddExtension();

      // Reached only when the base InitConfig calls AddExtension, that is at Version 40 and above.
      CfgCreatorAppElFarV01 cckAppElFar = new CfgCreatorAppElFarV01();
      AddFromCreator(cckAppElFar);

      CfgCreatorLicence cckLicence = new CfgCreatorLicence();
      AddFromCreator(cckLicence);
    }
  }
}
