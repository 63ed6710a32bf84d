/*
 * Adds an int Index to BaseConfig and appends it in brackets to the inherited Key.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class IndexConfig : BaseConfig, IIndexConfig
    {
        [ValueDoNotDisplay]
        public int Index { get; set; }

        [ValueDoNotDisplay]
        public override string Key
        {
            get
            {
                // With a base Key of "K" and an Index of 2, this returns "K[2]".
                return string.Format("{0}[{1}]", base.Key, Index);
            }
        }
    }
}
