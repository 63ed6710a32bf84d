using System.Collections.Generic;
using System.IO;
using DeviceGenerator;

namespace IXNEREN.Share
{
    /// <summary>
    /// The firmware database as FwContainerGenerationHelper writes it: each dictionary takes the
    /// init strings of its FwDatabaseType (one "{ product, new List&lt;...&gt;() { ... } }," entry per
    /// product). This checkout ships no firmware files, so every dictionary is empty.
    /// </summary>
    public class FwGeneratedData
    {
        public Dictionary<ProductIxneren, List<FwIxnerenMain>> FwIxnerenMainDB { get; } = new Dictionary<ProductIxneren, List<FwIxnerenMain>>()
        {
        };

        public Dictionary<ProductIxneren, List<FwIxnerenApp>> FwIxnerenAppDB { get; } = new Dictionary<ProductIxneren, List<FwIxnerenApp>>()
        {
        };

        public Dictionary<ProductIxneren, List<FwIxnerenPoE>> FwIxnerenPoEDB { get; } = new Dictionary<ProductIxneren, List<FwIxnerenPoE>>()
        {
        };

        public Dictionary<ProductIxneren, List<FwIxnerenMise>> FwIxnerenMiseDB { get; } = new Dictionary<ProductIxneren, List<FwIxnerenMise>>()
        {
        };

        public Dictionary<ProductMios, List<FwMiosMain>> FwMiosMainDB { get; } = new Dictionary<ProductMios, List<FwMiosMain>>()
        {
        };
    }
}
