
/*
 * Has the same minimum pulse duration as InputDigConfig, 0 to 2500 in steps of 10, but its
 * attribute set has no Scale(10).
 */
namespace IXNEREN.Simuland4.Devices
{
  [TextWarningTranslateKey("InputDigConfigRev01_range")]
  public class InputDigConfigRev01 : InputDigCommonConfig
  {
    [ValueMinValue(0), ValueMaxValue(2500), ValueStep(10), Divisibility(10)]
    [Order(30)]
    public int PulseDurationMin
    {
      get { return (int)ReadProperty(() => PulseDurationMin); }
      set { WriteProperty(() => PulseDurationMin, value); }
    }
  }
}
