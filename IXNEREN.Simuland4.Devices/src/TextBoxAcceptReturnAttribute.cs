using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Whether the text box of the property accepts the Return key (multi-line text).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class TextBoxAcceptReturnAttribute : Attribute
    {
        public TextBoxAcceptReturnAttribute(bool isAllowed)
        {
            IsAllowed = isAllowed;
        }

        public bool IsAllowed { get; private set; }
    }
}
