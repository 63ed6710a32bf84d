/*
 * Holds the names and the source and destination type strings of an enum type mismatch;
 * Description reports PropName.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class MultiEnumsTypeMismatchError : BaseError
    {
        public String ConfigName { get; set; }
        public String PropName { get; set; }
        public String PropSrcType { get; set; }
        public String PropDstType { get; set; }
    }
}
