/*
 * Three-port variant of Device2G214E without PoE: P5 is a 1000T port at remap 10, and P6 and P7
 * are 1000X ports at remap 9 and 8.
 */
using System.Runtime.CompilerServices;

namespace IXNEREN.Simuland4.Devices
{
    public class Device2G210E : Device2G214E
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public Device2G210E()
            : base()
        {
        }

        /// <summary>
        /// Constructor which takes a valid board Id.
        /// </summary>
        /// <param name="v"></param>
        public Device2G210E(int v)
            : base(v)
        {
        }

        /// <summary>
        /// Constructor which takes a valid board id and ip address
        /// </summary>
        /// <param name="v"></param>
        public Device2G210E(int v, string con)
            : base(v, con)
        {
        }

        public Device2G210E(int v, Connection con)
            : base(v, con)
        {
        }

        public override int TotalPorts => 3;
        public override int TotalPoEPorts => 0;
        /// <summary>
        /// Index 0 gets the 1000T creator and indices 1 and 2 the 1000X creator, each with a
        /// Version 50 variant. Other indices return null, so the index range here must match
        /// TotalPorts.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort dd = null;
            if (idx == 0)
            {
                if (Version >= 50)
                    dd = new CfgCreatorPort1000T6097v050(idx, PortRemap);
                else
                    dd = new CfgCreatorPort1000T6097(idx, PortRemap);
            }
            else if (idx is >= 1 and <= 2)
            {
                if (Version >= 50)
                    dd = new CfgCreatorPort1000X6097v050(idx, PortRemap);
                else
                    dd = new CfgCreatorPort1000X6097(idx, PortRemap);
            }
            return dd;
        }

        protected override string[] PortNames => new string[] { "P5", "P6", "P7" };
        /// <summary>
        /// Parallel to PortNames by index: P5 goes to 10, P6 to 9 and P7 to 8.
        /// </summary>
        protected override int[] PortRemap => new int[] { 10, 9, 8 };
    }
}
