/*
 * ATU port config built on PortAtuBaseConfig, with an egress mode typed as PortAtu6097EgressMode
 * and a flag that disables learning.
 */
using IXNEREN.Simuland4;

namespace IXNEREN.Simuland4.Devices
{
  public class PortAtu10SConfig : PortAtuBaseConfig
  {
    public PortAtu6097EgressMode EgressMode
    {
      get { return (PortAtu6097EgressMode)ReadProperty(() => EgressMode); }
      set { WriteProperty(() => EgressMode, value); }
    }
    public bool LearningDisabled
    {
      get { return (bool)ReadProperty(() => LearningDisabled); }
      set { WriteProperty(() => LearningDisabled, value); }
    }
  }
}
