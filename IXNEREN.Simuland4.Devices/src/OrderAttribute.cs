using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Position of a property in the editors; properties with this attribute come first, sorted by Order.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class OrderAttribute : Attribute
    {
        public OrderAttribute(int order)
        {
            Order = order;
        }

        public int Order { get; private set; }
    }
}
