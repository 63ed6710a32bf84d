using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Status POE jednotky s jednou teplotou a dvema ventilatory
    /// </summary>
    public class TemperatureBoardStatusV03PoE1Temp2Fans : TemperatureBoardStatusV03Usemi1OnlyChipFan
    {
        /// <summary>
        /// Stav ventilatoru Usemi
        /// </summary>
        [Order(90)]
        public FanState Usemi1FanState
        {
            // Adds two fan states, at Order 90 and 100, on top of the chip fan and Usemi1
            // temperature. The class itself declares no Usemi2 temperature.
            get { return (FanState)ReadProperty(() => this.Usemi1FanState); }
            set { WriteProperty(() => this.Usemi1FanState, value); }
        }

        /// <summary>
        /// Stav ventilatoru Usemi2
        /// </summary>
        [Order(100)]
        public FanState Usemi2FanState
        {
            // Order 100 matches Usemi2FanState in TemperatureBoardStatusV03Usemi2, so both types
            // list this state in the same position.
            get { return (FanState)ReadProperty(() => this.Usemi2FanState); }
            set { WriteProperty(() => this.Usemi2FanState, value); }
        }
    }
}
