/*
 * Holds an object, an index and a reflected property together as one value type.
 */
using System.Reflection;

namespace IXNEREN.Simuland4.Devices
{
    public struct Req
    {
        public object Obj;
        public int Idx;
        public PropertyInfo Prop;
    }
}
