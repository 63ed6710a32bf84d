/*
 * Holds the settings of one bus switch: mode, device map, speed and data bits. Each property is
 * stored through the base class's ReadProperty and WriteProperty by passing a lambda that names
 * the property itself.
 */
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
    internal class BusSwitchRseV22Config : BusBaseConfig
    {
        public BusModeSwitchRseV22 Mode
        {
            get { return (BusModeSwitchRseV22)ReadProperty(() => Mode); }
            set { WriteProperty(() => Mode, value); }
        }

        public BusDevExpcMap DevExpcMap
        {
            get { return (BusDevExpcMap)ReadProperty(() => DevExpcMap); }
            set { WriteProperty(() => DevExpcMap, value); }
        }

        public BusSpeed57k6 Speed
        {
            get { return (BusSpeed57k6)ReadProperty(() => Speed); }
            set { WriteProperty(() => Speed, value); }
        }

        /// <summary>
        /// Declares the accepted data-bit range as 5 through 9 inclusive.
        /// </summary>
        [ValueMinValue(5)]
        [ValueMaxValue(9)]
        public int DataBits
        {
            get { return (int)ReadProperty(() => DataBits); }
            set { WriteProperty(() => DataBits, value); }
        }
    }
}
