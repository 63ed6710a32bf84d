/*
 * A count mismatch error that stores names and both values; BaseError.Description shows only
 * ConfigName.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class MultiBoolsCountMismatchError : BaseError
    {
        public String ConfigName{get;set;}
        public String PropName{get;set;}
        public String PropSrcVal{get;set;}
        public String PropDstVal { get; set; }
    }
}
