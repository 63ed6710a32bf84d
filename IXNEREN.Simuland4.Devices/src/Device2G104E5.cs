
namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Behaves exactly like Device2G104E4; only the type differs.
    /// </summary>
    public class Device2G104E5 : Device2G104E4
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public Device2G104E5()
            : base()
        {
        }

        /// <summary>
        /// Constructor which takes a valid board Id.
        /// </summary>
        /// <param name="v"></param>
        public Device2G104E5(int v)
            : base(v)
        {
        }

        /// <summary>
        /// Constructor which takes a valid board id and ip address
        /// </summary>
        /// <param name="v"></param>
        public Device2G104E5(int v, string con)
            : base(v, con)
        {
        }

        /// <summary>
        /// Same as the string overload but takes an existing Connection.
        /// </summary>
        public Device2G104E5(int v, Connection con)
            : base(v, con)
        {
        }
    }
}
