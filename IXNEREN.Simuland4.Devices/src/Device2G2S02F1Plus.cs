/*
 * Variant of Device2G2S02FPlus that only forwards its four constructors and inherits all
 * configuration unchanged.
 */
using DeviceGenerator;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Device3Gamma 2G2S02F
    /// </summary>
    internal class Device2G2S02F1Plus : Device2G2S02FPlus
    {
        #region Constructor

        public Device2G2S02F1Plus() : base() { }
        public Device2G2S02F1Plus(int v) : base(v) { }
        public Device2G2S02F1Plus(int v, string con) : base(v, con) { }
        public Device2G2S02F1Plus(int v, Connection con) : base(v, con) { }

        #endregion
    }
}
