/*
 * Holds the same bus switch settings as the V22 layout but without DevExpcMap. Mode still uses the
 * BusModeSwitchRseV22 type, so both layouts share one set of mode values.
 */
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
    internal class BusSwitchRseV41Config : BusBaseConfig
    {
        public BusModeSwitchRseV22 Mode
        {
            get { return (BusModeSwitchRseV22)ReadProperty(() => Mode); }
            set { WriteProperty(() => Mode, value); }
        }

        public BusSpeed57k6 Speed
        {
            get { return (BusSpeed57k6)ReadProperty(() => Speed); }
            set { WriteProperty(() => Speed, value); }
        }

        /// <summary>
        /// Declared range is 5 to 9 data bits inclusive.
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
