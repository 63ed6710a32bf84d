/*
 * Digital output config that adds a pulse duration of 0 to 65000 in steps of 100 with two decimal
 * places, ordered after the override flags.
 */
using IXNEREN.Simuland4.Devices.Properties;

namespace IXNEREN.Simuland4.Devices
{
  public class OutputDigConfig : OutputDigCommonConfig
  {
    [ValueMinValue(0), ValueMaxValue(65000), ValueIncValue(100), ValueDecimalPoint(2)]
    [Order(50)]
    public int PulseDuration
    {
      get { return (int)ReadProperty(() => PulseDuration); }
      set { WriteProperty(() => PulseDuration, value); }
    }
  }
}
