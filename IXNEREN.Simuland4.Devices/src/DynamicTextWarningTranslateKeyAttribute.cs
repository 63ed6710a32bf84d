using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Marker attribute without data: the property holds a warning whose text is chosen at run time;
    /// the editors show it as a read-only label.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DynamicTextWarningTranslateKeyAttribute : Attribute
    {
    }
}
