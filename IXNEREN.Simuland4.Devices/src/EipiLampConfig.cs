/*
 * Two lamp test timings, each declared between 0 and 99 and stored through the inherited
 * ReadProperty and WriteProperty calls.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class EipiLampConfig : EipiBaseConfig
    {
        [ValueMinValue(0)]
        [ValueMaxValue(99)]
        public int StartTestTime
        {
            get { return (int)ReadProperty(() => this.StartTestTime); }
            set { WriteProperty(() => this.StartTestTime, value); }
        }

        /// <summary>
        /// Same 0 to 99 bounds as StartTestTime.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(99)]
        public int TestLength
        {
            get { return (int)ReadProperty(() => this.TestLength); }
            set { WriteProperty(() => this.TestLength, value); }
        }
    }
}
