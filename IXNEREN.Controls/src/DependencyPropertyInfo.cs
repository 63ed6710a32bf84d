/*
 * Pairs a PropertyDescriptor with one target object, so callers can read the property's name and
 * type and get or set its current value on that object alone.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace IXNEREN.Controls
{
    class DependencyPropertyInfo
    {
        PropertyDescriptor _descriptor;
        object _element;

        internal DependencyPropertyInfo(PropertyDescriptor descriptor, object element)
        {
            _descriptor = descriptor;
            _element = element;

            var property = descriptor.ComponentType.GetProperty(descriptor.Name);
            property.GetCustomAttributes(true);
        }

        internal Type PropertyType
        {
            get { return _descriptor.PropertyType; }
        }

        internal string Name
        {
            get { return _descriptor.Name; }
        }

        internal object Value
        {
            // Both accessors go through the descriptor and always act on the element given to the
            // constructor, never on any other instance.
            get { return _descriptor.GetValue(_element); }
            set { _descriptor.SetValue(_element, value); }
        }
    }
}
