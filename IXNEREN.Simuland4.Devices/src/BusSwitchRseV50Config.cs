/*
 * Holds bus switch settings with their own mode type, BusModeSwitchRseV50, plus an extra
 * CheckTimeout. Values pass through ReadProperty and WriteProperty, and each getter casts the
 * stored object back to the property type.
 */
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
    internal class BusSwitchRseV50Config : BusBaseConfig
    {
        public BusModeSwitchRseV50 Mode
        {
            get { return (BusModeSwitchRseV50)ReadProperty(() => Mode); }
            set { WriteProperty(() => Mode, value); }
        }

        public BusSpeed57k6 Speed
        {
            get { return (BusSpeed57k6)ReadProperty(() => Speed); }
            set { WriteProperty(() => Speed, value); }
        }

        [ValueMinValue(5)]
        [ValueMaxValue(9)]
        public int DataBits
        {
            get { return (int)ReadProperty(() => DataBits); }
            set { WriteProperty(() => DataBits, value); }
        }

        /// <summary>
        /// Both bounds, 0 and 60000, lie inside the declared range, so a zero timeout is within
        /// bounds.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(60000)]
        public int CheckTimeout
        {
            get { return (int)ReadProperty(() => CheckTimeout); }
            set { WriteProperty(() => CheckTimeout, value); }
        }
    }
}
