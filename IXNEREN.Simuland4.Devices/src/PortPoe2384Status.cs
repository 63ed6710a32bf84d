/*
 * Per-port readings of temperature, voltage and current, tagged ValueDecimalPoint 1, 2 and 3.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortPoe2384Status : PortPoeBaseStatus
    {
        /// <summary>
        /// Getters unbox directly to decimal, so a stored double or int throws rather than
        /// converting.
        /// </summary>
        [ValueDecimalPoint(1)]
        public decimal Temperature { get { return (decimal)ReadProperty(() => Temperature); } set { WriteProperty(() => Temperature, value); } }
        [ValueDecimalPoint(2)]
        public decimal Voltage { get { return (decimal)ReadProperty(() => Voltage); } set { WriteProperty(() => Voltage, value); } }
        [ValueDecimalPoint(3)]
        public decimal Current { get { return (decimal)ReadProperty(() => Current); } set { WriteProperty(() => Current, value); } }

    }

}
