
/*
 * Holds a temperature sensor's settings as integer properties. Each value is cast from
 * ReadProperty and written through WriteProperty under a lambda naming the property, and each
 * declares its allowed range as attribute metadata.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class SensInTempV01Config: SensIndexBaseConfig
    {
        [ValueMinValue(1), ValueMaxValue(10000)]
        public int Period
        {
            get { return (int)ReadProperty(() => Period); }
            set { WriteProperty(() => Period, value); }
        }

        [ValueMinValue(1), ValueMaxValue(10000)]
        public int Duration
        {
            get { return (int)ReadProperty(() => Duration); }
            set { WriteProperty(() => Duration, value); }
        }

        /// <summary>
        /// Limits and offset are whole integers. ValueDecimalPoint(1) only records one decimal
        /// place as metadata, so the getter returns the raw integer, for example 235, with no
        /// scaling.
        /// </summary>
        [ValueMinValue(-300), ValueMaxValue(7000), ValueDecimalPoint(1)]
        public int LimitLow
        {
            get { return (int)ReadProperty(() => LimitLow); }
            set { WriteProperty(() => LimitLow, value); }
        }

        [ValueMinValue(-300), ValueMaxValue(7000), ValueDecimalPoint(1)]
        public int LimitHigh
        {
            get { return (int)ReadProperty(() => LimitHigh); }
            set { WriteProperty(() => LimitHigh, value); }
        }

        [ValueMinValue(-100), ValueMaxValue(100), ValueDecimalPoint(1)]
        public int TempOffset
        {
            get { return (int)ReadProperty(() => TempOffset); }
            set { WriteProperty(() => TempOffset, value); }
        }
    }
}
