/*
 * Parameterless marker attribute that stores nothing, so only whether it is applied can matter.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class XmlDoNotCreateAttribute : Attribute
    {
        public XmlDoNotCreateAttribute()
        {            
        }
    }
}
