
namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Behaves exactly like Device2G104E4Plus; only the type differs.
    /// </summary>
    public class Device2G104E5Plus : Device2G104E4Plus
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public Device2G104E5Plus()
            : base()
        {
        }

        /// <summary>
        /// Constructor which takes a valid board Id.
        /// </summary>
        /// <param name="v"></param>
        public Device2G104E5Plus(int v)
            : base(v)
        {
        }

        /// <summary>
        /// Constructor which takes a valid board id and ip address
        /// </summary>
        /// <param name="v"></param>
        public Device2G104E5Plus(int v, string con)
            : base(v, con)
        {
        }

        /// <summary>
        /// Same as the string overload but takes an existing Connection.
        /// </summary>
        public Device2G104E5Plus(int v, Connection con)
            : base(v, con)
        {
        }
    }
}
