using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Medusa II 2G P1018E
    /// </summary>
    public class Device2G018EC : Device2G018E
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public Device2G018EC()
            : base()
        {
        }

        /// <summary>
        /// Constructor which takes a valid board Id.
        /// </summary>
        /// <param name="v"></param>
        public Device2G018EC(int v)
            : base(v)
        {
        }

        /// <summary>
        /// Constructor which takes a valid board id and ip address
        /// </summary>
        /// <param name="v"></param>
        public Device2G018EC(int v, string con)
            : base(v, con)
        {
        }

        /// <summary>
        /// Same as the string overload but takes an existing Connection.
        /// </summary>
        public Device2G018EC(int v, Connection con)
            : base(v, con)
        {
        }

        /// <summary>
        /// Adds nothing; the zero PoE and watchdog counts below already cut the watchdog pages.
        /// </summary>
        protected override void InitConfig()
        {
            base.InitConfig();
        }

        /// <summary>
        /// Same layout as the base model, but ports 0 to 7 use non-PoE 100TX creators.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort dd = null;

            if (idx >= 0 && idx <= 7)
            {
                if (Version >= 50)
                    dd = new CfgCreatorPort100Tx6097v050(idx, PortRemap);
                else
                    dd = new CfgCreatorPort100Tx6097(idx, PortRemap);
            }
            else if (idx == 8)
            {
                if (Version >= 50)
                    dd = new CfgCreatorPort1000T6097v050(idx, PortRemap);
                else
                    dd = new CfgCreatorPort1000T6097(idx, PortRemap);
            }
            return dd;
        }

        /// <summary>
        /// With no PoE ports, no watchdog is bound to a port.
        /// </summary>
        public override int TotalPoEPorts => 0;
        /// <summary>
        /// No watchdog pages are made, so IpWatch ends up empty from version 20 and the watchdog
        /// trap loop adds nothing.
        /// </summary>
        public override int TotalIpWatchdogs => 0;
    }
}
