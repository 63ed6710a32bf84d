
/*
 * Stores the topology mode as a TopologyMode value, marked for radio-button display.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class TopologyModeConfig : TopologyModeBaseConfig
    {
        [ValueRadioButton]
        public TopologyMode Mode
        {
            get { return (TopologyMode)ReadProperty(() => Mode); }
            set { WriteProperty(() => Mode, value); }
        }
    }
}
