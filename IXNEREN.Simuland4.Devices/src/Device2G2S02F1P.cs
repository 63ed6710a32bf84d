/*
 * Variant of Device2G2S02FP that only forwards its four constructors and inherits all
 * configuration unchanged.
 */
using DeviceGenerator;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Device3Gamma 2G2S02F
    /// </summary>
    internal class Device2G2S02F1P : Device2G2S02FP
    {
        #region Constructor

        public Device2G2S02F1P() : base() { }
        public Device2G2S02F1P(int v) : base(v) { }
        public Device2G2S02F1P(int v, string con) : base(v, con) { }
        public Device2G2S02F1P(int v, Connection con) : base(v, con) { }
        #endregion
    }
}
