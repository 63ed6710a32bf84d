using IXNEREN.Simuland;
using IXNEREN.Simuland.IO;
using IXNEREN.Simuland.IP;
using IXNEREN.Simuland.Logic;
using IXNEREN.Simuland4.Properties.IP.Evacuation;
using IXNEREN.Simuland4.Properties.IP.Controls;

namespace IXNEREN.Simuland4.Devices
{
  /// <summary>
  /// Input pin with only a Negation flag.
  /// </summary>
  public class InputPinEvaConfig : InputPinBaseConfig, ILabel_Digital
  {
    public bool Negation
    {
      get { return (bool)ReadProperty(() => Negation); }
      set { WriteProperty(() => Negation, value); }
    }
  }
}
