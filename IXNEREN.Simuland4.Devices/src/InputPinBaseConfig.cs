/*
 * Common base for input pin configs; InputPinList picks entries by this type.
 */
namespace IXNEREN.Simuland4.Devices
{
  public class InputPinBaseConfig : PinBaseConfig
  {
  }
}
