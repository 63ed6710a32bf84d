/*
 * Attribute holding a display string; EnumExtensions uses it in place of enum member names.
 */
using System;

namespace IXNEREN.Share
{
    public class StringNameAttribute : Attribute
    {
        public StringNameAttribute(string stringName)
        {
            StringName = stringName;
        }

        public string StringName { get; set; }
    }
}
