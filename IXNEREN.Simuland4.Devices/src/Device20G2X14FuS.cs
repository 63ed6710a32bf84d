/*
 * Describes a 7-port, in-development variant of Device20G2X30FuS with four PoE ports, one copper
 * G1 and two 10G SFP ports, in that index order. It overrides only the port layout and chip
 * mapping, so the base's 95 per-port and 150 total PoE limits still apply.
 */
using IXNEREN.Share;
using System.Diagnostics.CodeAnalysis;

namespace IXNEREN.Simuland4.Devices
{
    [InDevelopment(true)]
    internal class Device20G2X14FuS : Device20G2X30FuS
    {
        public Device20G2X14FuS() : base() { }
        public Device20G2X14FuS(int v) : base(v) { }
        public Device20G2X14FuS(int v, string con) : base(v, con) { }
        public Device20G2X14FuS(int v, Connection con) : base(v, con) { }

        public override int TotalPorts => 7;
        public override int TotalPoEPorts => 4;

        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort cr = null;
            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    // Each PoE port gets the HiPoE_PlusPlus type and this device as its limit
                    // source.
                    cr = new CfgCreatorPort100TxPoeuS6393(idx, PortRemap, PortPoeMType.HiPoE_PlusPlus);
                    (cr as CfgCreatorPort100TxPoeuS6393).PortPoePowerLimits = this;
                    break;
                case 4:
                    cr = new CfgCreatorPort1000TS6393V070(idx, PortRemap, true, true);
                    break;
                case 5:
                case 6:
                    cr = new CfgCreatorPortSFP10G6393v071(idx, PortRemap);
                    break;

            }

            return cr;
        }
        protected override string[] PortNames => new string[] { "P1", "P2", "P3", "P4", "G1", "X1", "X2" };
        /// <summary>
        /// A new int[4] is all zeros, so all four PoE ports map to chip 0.
        /// </summary>
        protected override int[] UsemiChipIndexPerPort => new int[4];
    }
}
