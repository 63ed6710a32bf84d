/*
 * Models a ten-port device without PoE: eight copper G ports, two 10G SFP ports, two buses and
 * five rings, built on DeviceIxnerenSwitchG. Unlike Device20G2X80F, its port creators do not
 * depend on Version.
 */
using IXNEREN.Share;
using System.Diagnostics.CodeAnalysis;

namespace IXNEREN.Simuland4.Devices
{
    class Device20G2X80G : DeviceIxnerenSwitchG
    {
        public Device20G2X80G() : base() { }
        public Device20G2X80G(int v) : base(v) { }
        public Device20G2X80G(int v, string con) : base(v, con) { }
        public Device20G2X80G(int v, Connection con) : base(v, con) { }

        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort cr = null;

            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                    // All eight copper ports use one creator, whatever the Version.
                    cr = new CfgCreatorPort1000TS6393V070(idx, PortRemap, true, true);
                    break;
                case 8:
                case 9:
                    // Both SFP ports use the v068 creator, whatever the Version.
                    cr = new CfgCreatorPortSFP10G6393v068(idx, PortRemap);
                    break;
                // Indices outside 0–9 return null.
                default:
                    break;
            }
            return cr;
        }

        public override int TotalPorts => 10;

        public override int TotalPoEPorts => 0;

        public override int TotalBuses => 2;

        protected override string[] PortNames => new string[] { "G1", "G2", "G3", "G4", "G5", "G6", "G7", "G8", "X1", "X2" };

        /// <summary>
        /// Five rings, and every one of the ten ports may be a ring port.
        /// </summary>
        public override int RingsCount => 5;

        public override IxnerenRing[] PortsForRing
        {
            get
            {
                return PopulateRings("G1", "G2", "G3", "G4", "G5", "G6", "G7", "G8", "X1", "X2");
            }
        }
        protected override TemperatureSensors AvailableTemperatureSensors
        {
            get
            {
                return TemperatureSensors.PCB | TemperatureSensors.Chip;
            }
        }
        protected override Fans AvailableFans
        {
            get
            {
                return Fans.Chip_Fan;
            }
        }

    }
}
