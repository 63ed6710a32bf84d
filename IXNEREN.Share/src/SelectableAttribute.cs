/*
 * Attribute holding one Selectable flag, set at construction and writable afterwards.
 */
using System;

namespace IXNEREN.Share
{
    public class SelectableAttribute: Attribute
    {
        public SelectableAttribute(bool selectable)
        {
            Selectable = selectable;
        }
        public bool Selectable { get; set; }
    }
}
