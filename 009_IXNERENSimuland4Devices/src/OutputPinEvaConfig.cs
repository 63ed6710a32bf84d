using IXNEREN.Simuland;
using IXNEREN.Simuland.IO;
using IXNEREN.Simuland.IP;

using IXNEREN.Simuland.Logic;

using IXNEREN.Simuland4.Properties.IP.Evacuation;
using IXNEREN.Simuland4.Properties.IP.Controls;

namespace IXNEREN.Simuland4.Devices
{
  /// <summary>
  /// Output pin with only a Negation flag.
  /// </summary>
  class OutputPinEvaConfig : OutputPinBaseConfig, ILabel_Relay
  {
    public bool Negation
    {
      get { return (bool)ReadProperty(() => Negation); }
      set { WriteProperty(() => Negation, value); }
    }
  }
}
