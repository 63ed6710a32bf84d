using IXNEREN.Share;
using System.Diagnostics.CodeAnalysis;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Jako 2GN24G s320 na każdym porcie
    /// v065 / v067 / v069 / v071
    /// </summary>
    class Device20G2X124FuS320 : Device20G2X124FuS750, IPoePowerPerPortConfig
    {
        /// <summary>
        /// Adds no members of its own, so ports, PoE limits and the version-dependent settings all
        /// come from Device20G2X124FuS750.
        /// </summary>
        public Device20G2X124FuS320() : base() { }
        public Device20G2X124FuS320(int v) : base(v) { }
        public Device20G2X124FuS320(int v, string con) : base(v, con) { }
        public Device20G2X124FuS320(int v, Connection con) : base(v, con) { }
    }
}
