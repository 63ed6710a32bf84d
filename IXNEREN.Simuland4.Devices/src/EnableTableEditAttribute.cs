using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Marker attribute without data: the entries of the config may be edited as table rows.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class EnableTableEditAttribute : Attribute
    {
    }
}
