using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Number of the alarm level that the property sets.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class AlarmValueAttribute : Attribute
    {
        public AlarmValueAttribute(int alarmValue)
        {
            AlarmValue = alarmValue;
        }

        public int AlarmValue { get; private set; }
    }
}
