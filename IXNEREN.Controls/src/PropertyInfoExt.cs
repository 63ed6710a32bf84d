/*
 * Wraps one PropertyDescriptor together with the object it belongs to, so that a grid can show a
 * display text for the property and read or write its value on that object. The display text is
 * looked up once, in the constructor, from the resource manager by the key in the property's
 * StringNameAttribute. Text falls back to the property name when there is no attribute or the
 * lookup yields null or empty.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;

using System.Reflection;
using IXNEREN.Share;
using IXNEREN.Translates;

namespace IXNEREN.Controls
{
    internal class PropertyInfoExt
    {
        string _text = "";
        PropertyDescriptor _descriptor;
        object _element;

        public PropertyInfoExt(PropertyDescriptor descriptor, object element)
        {
            _descriptor = descriptor;
            _element = element;

            PropertyInfo pi = descriptor.ComponentType.GetProperty(descriptor.Name);
            var att_1 = descriptor.Attributes.OfType<StringNameAttribute>();
            if (att_1.Count() > 0)
            {
                _text = TM_Text.ResourceManager.GetString(att_1.First().StringName);
            }
        }

        public Type PropertyType
        {
            get
            {
                return _descriptor.PropertyType;
            }
        }

        public string Name
        {
            get
            {
                return _descriptor.Name;
            }
        }

        public string Text
        {
            get
            {
                if (_text == null || _text == "")
                    return Name;
                else
                    return _text;
            }
        }

        public object Value
        {
            get
            {
                return _descriptor.GetValue(_element);
            }
            set
            {
                // The grid hands typed text; an IPAddress property takes only an IPAddress.
                if (value is string text && PropertyType == typeof(System.Net.IPAddress))
                    value = System.Net.IPAddress.Parse(text);
                // Any other value, including a string for a property that is not an IPAddress,
                // goes to the descriptor unchanged.
                _descriptor.SetValue(_element, value);
            }
        }
    }
}
