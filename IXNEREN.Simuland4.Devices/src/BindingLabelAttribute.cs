using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Label interface (ILabel_*) of the configs whose entries the property refers to by index.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class BindingLabelAttribute : Attribute
    {
        public BindingLabelAttribute(Type interfaceLabel)
        {
            InterfaceLabel = interfaceLabel;
        }

        public Type InterfaceLabel { get; private set; }
    }
}
