
namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Same ports as Device2G104E4, but the four copper ports have PoE.
    /// </summary>
    public class Device2G104E4Plus : Device2G104E4
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public Device2G104E4Plus()
            : base()
        {
        }

        /// <summary>
        /// Constructor which takes a valid board Id.
        /// </summary>
        /// <param name="v"></param>
        public Device2G104E4Plus(int v)
            : base(v)
        {
        }

        /// <summary>
        /// Constructor which takes a valid board id and ip address
        /// </summary>
        /// <param name="v"></param>
        public Device2G104E4Plus(int v, string con)
            : base(v, con)
        {
        }

        public Device2G104E4Plus(int v, Connection con)
            : base(v, con)
        {
        }

        /// <summary>
        /// Below version 50 the PoE ports use the v020 creator, with no older fallback for any
        /// version.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort dd = null;
            if (idx >= 0 && idx <= 3)
            {
                if (Version >= 50)
                    dd = new CfgCreatorPort100TxPoe6097v050(idx, PortRemap);
                else
                    dd = new CfgCreatorPort100TxPoe6097v020(idx, PortRemap);
            }
            else if (idx == 4)
            {
                if (Version >= 50)
                    dd = new CfgCreatorPort1000X6097v050(idx, PortRemap);
                else
                    dd = new CfgCreatorPort1000X6097(idx, PortRemap);
            }
            return dd;
        }
    }
}
