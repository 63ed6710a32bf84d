
/*
 * Has the same pulse duration range and step as OutputDigConfig, but is declared with three
 * decimal places instead of two.
 */
namespace IXNEREN.Simuland4.Devices
{
  public class OutputDigConfigRev01 : OutputDigCommonConfig
  {
    [ValueMinValue(0), ValueMaxValue(65000), ValueIncValue(100), ValueDecimalPoint(3)]
    [Order(50)]
    public int PulseDuration
    {
      get { return (int)ReadProperty(() => PulseDuration); }
      set { WriteProperty(() => PulseDuration, value); }
    }
  }
}
