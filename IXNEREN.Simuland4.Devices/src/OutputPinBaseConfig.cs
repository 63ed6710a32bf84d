/*
 * Common base for output pin configs; OutputPinList picks entries by this type.
 */
namespace IXNEREN.Simuland4.Devices
{
  public class OutputPinBaseConfig : PinBaseConfig
  {
  }
}
