/*
 * Settings for a scheduled back test: an on/off flag and three bounded integers, each stored
 * through the inherited ReadProperty and WriteProperty calls keyed by a property lambda.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class EipiBackTestConfig : EipiBaseConfig
    {
        public bool Enabled
        {
            get { return (bool)ReadProperty(() => this.Enabled); }
            set { WriteProperty(() => this.Enabled, value); }
        }

        /// <summary>
        /// The bounds are declared as 0 and 24; the setter forwards the value without checking
        /// them.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(24)]
        public int StartHour
        {
            get { return (int)ReadProperty(() => this.StartHour); }
            set { WriteProperty(() => this.StartHour, value); }
        }

        /// <summary>
        /// The declared lower bound is 1, so zero falls outside the range.
        /// </summary>
        [ValueMinValue(1)]
        [ValueMaxValue(1440)]
        public int OffsetMinute
        {
            get { return (int)ReadProperty(() => this.OffsetMinute); }
            set { WriteProperty(() => this.OffsetMinute, value); }
        }

        [ValueMinValue(1)]
        [ValueMaxValue(10)]
        public int MultiPartD
        {
            get { return (int)ReadProperty(() => this.MultiPartD); }
            set { WriteProperty(() => this.MultiPartD, value); }
        }
    }
}
