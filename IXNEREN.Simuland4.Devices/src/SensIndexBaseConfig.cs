/*
 * Extends sensor configurations with a plain Index and a Key that appends it, so base key "S" with
 * Index 2 gives "S[2]".
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class SensIndexBaseConfig : SensBaseConfig, IIndexConfig
    {
        [ValueDoNotDisplay]
        public int Index { get; set; }

        [ValueDoNotDisplay]
        public override string Key
        {
            get{ return String.Format("{0}[{1}]", base.Key, Index);}
        }
    }
}
