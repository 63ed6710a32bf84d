/*
 * Variant of Device2G2C8S00F that forwards its four constructors and otherwise inherits all
 * configuration, ports and rings unchanged.
 */
using DeviceGenerator;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Device3Gamma 2G2C08F
    /// </summary>
    public class Device2G2C8S00F1 : Device2G2C8S00F
    {
        #region Constructor

        public Device2G2C8S00F1() : base() { }
        public Device2G2C8S00F1(int v) : base(v) { }
        public Device2G2C8S00F1(int v, string con) : base(v, con) { }
        public Device2G2C8S00F1(int v, Connection con) : base(v, con) { }

        #endregion
    }
}
