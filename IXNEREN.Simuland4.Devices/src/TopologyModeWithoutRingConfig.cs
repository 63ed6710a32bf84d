
/*
 * Same shape as TopologyModeConfig but typed TopologyModeWithoutRing, so a stored value of another
 * type fails the cast.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class TopologyModeWithoutRingConfig : TopologyModeBaseConfig
    {
        [ValueRadioButton]
        public TopologyModeWithoutRing Mode
        {
            get { return (TopologyModeWithoutRing)ReadProperty(() => Mode); }
            set { WriteProperty(() => Mode, value); }
        }
    }
}
