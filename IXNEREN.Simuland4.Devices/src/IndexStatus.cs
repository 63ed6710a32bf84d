/*
 * Adds an integer Index to a status and folds it into the key.
 */
using System;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class IndexStatus : BaseStatus, IIndexConfig
    {
        [ValueDoNotDisplay]
        public int Index { get; set; }

        [ValueDoNotDisplay]
        public override string Key
        {
            // For example, a base Key of Port with Index 2 gives Port[2].
            get { return String.Format("{0}[{1}]", base.Key, this.Index); }
        }
    }
}
