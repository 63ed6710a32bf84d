/*
 * Attribute carrying a single integer maximum length, set by its constructor and still writable
 * afterwards.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class TextValueControlMaxLength : Attribute
    {
        public TextValueControlMaxLength(int m)
        {
            MaxLength = m;
        }

        public int MaxLength { get; set; }
    }
}
