
/*
 * Abstract base that ties digital input configs to the input, label and event interfaces.
 */
namespace IXNEREN.Simuland4.Devices
{
  public abstract class InputDigBaseConfig : IndexConfig, IInputConfig, ILabel_Digital, IEvent_Digital
  {
  }
}
