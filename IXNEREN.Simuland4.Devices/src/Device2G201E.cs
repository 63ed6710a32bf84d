
/*
 * Three-port variant of Device2G214E with one PoE port: P1 is a 100TX PoE port, and P6 and P7 are
 * 1000X ports.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class Device2G201E : Device2G214E
    {
        public Device2G201E()
            : base()
        {
        }

        public Device2G201E(int v)
            : base(v)
        {
        }

        public Device2G201E(int v, string con)
            : base(v, con)
        {
        }

        public Device2G201E(int v, Connection con)
            : base(v, con)
        {
        }

        public override int TotalPorts => 3;
        public override int TotalPoEPorts => 1;
        /// <summary>
        /// Index 0 picks the PoE creator by Version tier (from 50, from 20, older), and indices 1
        /// and 2 pick the 1000X creator. Any other index returns null.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort dd = null;
            if (idx == 0)
            {
                if (Version >= 50)
                    dd = new CfgCreatorPort100TxPoe6097v050(idx, PortRemap);
                else if (Version >= 20)
                    dd = new CfgCreatorPort100TxPoe6097v020(idx, PortRemap);
                else
                    dd = new CfgCreatorPort100TxPoe6097(idx, PortRemap);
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

        protected override string[] PortNames => new string[] { "P1", "P6", "P7" };
        /// <summary>
        /// Parallel to PortNames by index: P1 maps to 0, P6 to 9 and P7 to 8.
        /// </summary>
        protected override int[] PortRemap => new int[] { 0, 9, 8 };

    }
}
