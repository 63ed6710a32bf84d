/*
 * An error about a missing property. BaseError.Description reports only PropName, while ConfigName
 * and PropSrcVal are stored for callers.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class ConfigPropNotExistsError :BaseError
    {
        public String ConfigName{ get; set; }
        public String PropName { get; set; }
        public String PropSrcVal { get; set; }
    }
}
