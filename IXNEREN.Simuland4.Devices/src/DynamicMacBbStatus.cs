using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Polozka v tabulce BB
    /// </summary>
    public class DynamicMacBbStatus : DynamicMacBaseStatus
    {
        /// <summary>
        /// Na kterych portech se adresa vyskytuje
        /// </summary>
        public MultiBools Ports { get; set; }

        /// <summary>
        /// Age
        /// </summary>
        public int Age { get; set; }

        /// <summary>
        /// Slot
        /// </summary>
        public int Slot { get; set; }
    }
}
