
/*
 * Indexed pin base whose device and pin names are plain auto-properties outside the property
 * store.
 */
namespace IXNEREN.Simuland4.Devices
{
  public class PinBaseConfig : IndexConfig, IPinConfig
  {
    [ValueDoNotDisplay]
    public string PinDevice { get; set; }

    [ValueDoNotDisplay]
    public string PinName { get; set; }
  }
}
