/*
 * Extends the Delta1 device with one audio configuration block, which InitConfig adds after the
 * base configuration.
 */
using DeviceGenerator;
using System;

namespace IXNEREN.Simuland4.Devices
{
  public class DeviceObretoDeltaVoIP : DeviceObretoDelta1
  {
    public DeviceObretoDeltaVoIP()
      : base() { }
    public DeviceObretoDeltaVoIP(int v)
      : base(v) { }
    public DeviceObretoDeltaVoIP(int v, string con)
      : base(v, con) { }
    public DeviceObretoDeltaVoIP(int v, Connection con)
      : base(v, con) { }
    protected override void InitConfig()
    {
      base.InitConfig();
      // Version 20 and later get the V20 audio creator; older versions get the original one, never
      // both.
      if (Version >= 20)
      {
        CfgCreatorAudioObretoV20 audioV20Cc = new CfgCreatorAudioObretoV20();
        AddFromCreator(audioV20Cc);
      }
      else
      {
        CfgCreatorAudioObreto audioCc = new CfgCreatorAudioObreto();
        AddFromCreator(audioCc);
      }
    }
    protected override void AddExtension()
    {
      base.AddExtension();
    }
  }
}
