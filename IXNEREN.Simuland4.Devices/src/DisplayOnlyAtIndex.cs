using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// The enum member is offered only in the config row with this index.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class DisplayOnlyAtIndex : Attribute
    {
        public DisplayOnlyAtIndex(int index)
        {
            Index = index;
        }

        public int Index { get; private set; }
    }
}
