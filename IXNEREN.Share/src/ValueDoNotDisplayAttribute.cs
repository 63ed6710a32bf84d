/*
 * Internal attribute with no data, usable only as a marker on members.
 */
using System;

namespace IXNEREN.Share
{
    
    class ValueDoNotDisplayAttribute : Attribute
    {
        public ValueDoNotDisplayAttribute() : base()
        {
        }
    }
}
