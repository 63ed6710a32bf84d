
/*
 * Holds application-wide settings and fills them with defaults on construction: English language,
 * monitor mode off, an empty monitor file name, a fixed unlock password and a CZK-to-EUR price
 * rate.
 */
namespace IXNEREN.Simuland4.Devices
{
  public class AppSetting : Setting
  {
    public AppSetting()
    {
      Language = IXNEREN.Simuland4.Devices.Language.English;
      MonitorMode = false;
      MonitorFileName = "";
      MonitorUnlockPassword = "ixneren";
      PriceCzkToEur = (decimal)25.63;
    }

    public Language Language { get; set; }

    public bool MonitorMode { get; set;}
    public decimal PriceCzkToEur {get; set;}
    public string MonitorFileName { get; set; }
    public string MonitorUnlockPassword { get; set; }

  }
}
