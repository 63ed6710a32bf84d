/*
 * Reports the time as a preformatted string, together with a timezone offset and a daylight saving
 * flag. All three are marked ValueReadOnly, and the class carries NoUsbConfig.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
	[NoUsbConfig]
	public class TimeStatus : BaseStatus 
	{
        [ValueReadOnly]
        public string Time
        {
            get { return (string)this.ReadProperty(() => this.Time); }
            set { this.WriteProperty(() => this.Time, value); }
        }

        /// <summary>
        /// The min and max attributes declare a range of -11 to 14, but nothing in this getter or
        /// setter enforces it; the getter unboxes, so only a boxed int can be stored.
        /// </summary>
        [ValueReadOnly]
        [ValueMinValue(-11)]
        [ValueMaxValue(14)]
        public int TimezoneOffset
        {
            get { return (int)this.ReadProperty(() => this.TimezoneOffset); }
            set { this.WriteProperty(() => this.TimezoneOffset, value); }
        }

        [ValueReadOnly]
        public bool DaylightSavingTime
        {
            get { return (bool)this.ReadProperty(() => this.DaylightSavingTime); }
            set { this.WriteProperty(() => this.DaylightSavingTime, value); }
        }

	}
}
