
/*
 * Digital input config that adds a minimum pulse duration, declared as 0 to 2500 in steps of 10
 * and ordered after Label and Negation.
 */
namespace IXNEREN.Simuland4.Devices
{
  [TextWarningTranslateKey("InputDigConfig_range")]
  public class InputDigConfig : InputDigCommonConfig
  {
    [ValueMinValue(0), ValueMaxValue(2500), ValueStep(10), Scale(10), Divisibility(10)]
    [Order(30)]
    public int PulseDurationMin
    {
      get { return (int)ReadProperty(() => PulseDurationMin); }
      set { WriteProperty(() => PulseDurationMin, value); }
    }
  }
}
