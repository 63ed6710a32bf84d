/*
 * Describes a 23-port, in-development variant of Device20G2X116FuS750. It has 16 P ports, four PoE
 * gigabit ports (G1–G4), two SFP ports and a non-PoE G5. Creator choice has no version checks; it
 * always uses the v067 and v071 classes. The 20 PoE ports take their limits from this device, at
 * most 30 per port and 240 per chip. UsemiChipIndexPerPort spreads them over three chips.
 */
using IXNEREN.Share;
using System.Diagnostics.CodeAnalysis;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// 16x           PoE 30W
    /// 4x            1G PoE
    /// 2xSFP
    /// </summary>
    [InDevelopment(true)]
    class Device20G2X516FuS750 : Device20G2X116FuS750, IPoePowerPerPortConfig
    {
        public Device20G2X516FuS750() : base() { }
        public Device20G2X516FuS750(int v) : base(v) { }
        public Device20G2X516FuS750(int v, string con) : base(v, con) { }
        public Device20G2X516FuS750(int v, Connection con) : base(v, con) { }
        /// <summary>
        /// The port indices 0–22 handled by the switch below give 23 ports, and 20 of them are PoE.
        /// </summary>
        public override int TotalPorts => 23;
        public override int TotalPoEPorts => 20;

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
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                    // With TotalPoEPorts at 20 here, the idx < TotalPoEPorts flag is true for
                    // every index 0–15.
                    cr = new CfgCreatorPort100Tx2X124v067(idx, PortRemap, (idx < TotalPoEPorts));
                    (cr as CfgCreatorPort100Tx2X124v067).PortPoePowerLimits = this;
                    break;
                case 16:
                case 17:
                case 18:
                case 19:
                    // G1–G4 pass true and get the limit source, unlike G5 at index 22, which uses
                    // the same creator class with false and no limits.
                    cr = new CfgCreatorPort1000T2X124v067(idx, PortRemap, true);
                    (cr as CfgCreatorPort1000T2X124v067).PortPoePowerLimits = this;
                    break;
                case 20:
                case 21:
                    // The v071 SFP creator is used whatever the Version.
                    cr = new CfgCreatorPortSFP2X124v071(idx, PortRemap);
                    break;
                case 22:
                    cr = new CfgCreatorPort1000T2X124v067(idx, PortRemap, false);
                    break;
            }
            // Indices outside 0–22 return null.
            return cr;
        }

        /// <summary>
        /// Name order matches the switch: P1–P16 are indices 0–15, G1–G4 are 16–19, X1–X2 are 20–21
        /// and G5 is 22.
        /// </summary>
        protected override string[] PortNames => new string[] {
            "P1", "P2", "P3", "P4", "P5", "P6", "P7", "P8", "P9", "P10", "P11", "P12", "P13", "P14", "P15", "P16","G1", "G2", "G3", "G4","X1", "X2","G5"
        };

        protected override int[] UsemiChipIndexPerPort
        {
            get
            {
                // Indices 0–7 map to chip 0, 8–15 to chip 1 and 16–19 to chip 2. For example, G2
                // (index 17) is on chip 2. Chip 2 carries four ports, at most 4 × 30 = 120 of its
                // 240.
                int[] data = new int[20];
                for (int i = 0; i < 8; i++)
                    data[i] = 0;
                for (int i = 8; i < 16; i++)
                    data[i] = 1;
                for (int i = 16; i < 20; i++)
                    data[i] = 2;
                return data;
            }
        }

        #region IPoePowerPerPortConfig Members
        /// <summary>
        /// These mirror the 24-port parent's values: 0–30 per port and 240 per chip.
        /// </summary>
        public int MinPoePowerOnPort { get { return 0; } }
        public int MaxPoePowerOnPort { get { return 30; } }
        public int TotalPoePowerOnChip { get { return 240; } }
        #endregion

        protected override TemperatureSensors AvailableTemperatureSensors
        {
            get
            {
                return TemperatureSensors.PCB |
                    TemperatureSensors.Chip |
                    TemperatureSensors.PoE_Chip_1 |
                    TemperatureSensors.PoE_Chip_2 |
                    TemperatureSensors.PoE_Chip_3;
            }
        }
        protected override Fans AvailableFans
        {
            get
            {
                return Fans.Chip_Fan |
                    Fans.PoE_Fan_1 |
                    Fans.PoE_Fan_2 |
                    Fans.PoE_Fan_3;
            }
        }
    }
}
