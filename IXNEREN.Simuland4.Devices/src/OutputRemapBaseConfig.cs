
/*
 * Base for remap configs that derives from BaseConfig rather than IndexConfig.
 */
namespace IXNEREN.Simuland4.Devices
{
  public class OutputRemapBaseConfig : BaseConfig, ILabel_Remap
  {
  }
}
