/*
 * Variant of Device2G2C08FuS that only forwards its four constructors to the base and changes no
 * configuration, port layout or PoE limit.
 */
using DeviceGenerator;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Device3Gamma 2G2C08F
    /// </summary>
    public class Device2G2C08F1uS : Device2G2C08FuS
    {
        #region Constructor

        public Device2G2C08F1uS() : base() { }
        public Device2G2C08F1uS(int v) : base(v) { }
        public Device2G2C08F1uS(int v, string con) : base(v, con) { }
        public Device2G2C08F1uS(int v, Connection con) : base(v, con) { }

        #endregion
    }
}
