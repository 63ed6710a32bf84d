/*
 * Models a 27-port device: 24 P ports, two SFP ports (X1, X2) and one copper G1. Most of its
 * behaviour changes with the module Version. InitConfig lets the base fill the shared Configs
 * list, then swaps and prunes entries by version. NewPortCfgCreator is called for each port index
 * and picks a creator class per version band. For the 24 P ports it passes the device itself as
 * the PoE limit source, so the IPoePowerPerPortConfig values and the three-chip grouping in
 * UsemiChipIndexPerPort together bound PoE power on those ports.
 */
using IXNEREN.Share;
using System.Diagnostics.CodeAnalysis;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Jak oryginalny na pierwszych 24 to dodatkowo jest power limiter na każdym porcie
    /// v065 / v067 / v069 / v071
    /// </summary>
    class Device20G2X124FuS750 : Device2G2S30F, IPoePowerPerPortConfig
    {
        public Device20G2X124FuS750() : base() { }
        public Device20G2X124FuS750(int v) : base(v) { }
        public Device20G2X124FuS750(int v, string con) : base(v, con) { }
        public Device20G2X124FuS750(int v, Connection con) : base(v, con) { }

        public override bool USwitchuDevice20G2X116a24JsmeToUFw67Posrali { get { return true; } }

        public override int TotalPorts { get { return 27; } }
        /// <summary>
        /// PoE ports count only from version 69. For example, Version 67 reports 0 PoE ports,
        /// although ports 0–23 still get PoE-flagged creators below.
        /// </summary>
        public override int TotalPoEPorts { get { return Version >= 69 ? 24 : 0; } }
        /// <summary>
        /// Follows TotalPoEPorts, so this is also 0 below version 69 and 24 from version 69.
        /// </summary>
        public override int TotalIpWatchdogs { get { return TotalPoEPorts; } }

        /// <summary>
        /// Funkcje Mirrorujące dostępne od wersji modułu 67
        /// </summary>
        protected override bool EnabledMirror
        {
            get
            {
                // Versions 65 and 66 give false; 67 and above give true.
                return Version >= 67 ? true : false;
            }
        }
        protected override void InitConfig()
        {
            // Must run first: the RemoveAll calls below act on entries the base has just added.
            // Run before it, they would find nothing, and the base entries would sit beside the
            // replacements.
            base.InitConfig();

            // Drops the inherited dynamic MAC status so that the only remaining set is the one the
            // uni creator builds from this device's 27 PortNames.
            Configs.RemoveAll(x => x is DynamicMacListStatus);
            var cr0 = new CfgCreatorDynamicMacUni(PortNames);
            AddFromCreator(cr0);

            // Removes every supply status so that exactly one of the two supply-current creators
            // below provides them.
            Configs.RemoveAll(x => x is SupplyBaseStatus);

            // Version 71 and above use the V71 creator; 65, 67 and 69 use the older one.
            if (Version >= 71)
            {
                var cr6 = new CfgCreatorSupplyCurrentV71();
                AddFromCreator(cr6);
            }
            else
            {
                var cr6 = new CfgCreatorSupplyCurrent();
                AddFromCreator(cr6);
            }

            // The cut-off is <= 65, so 66 would keep all of these entries just as 67 does. Only 65
            // and lower run the removals.
            if (Version <= 65)
            {
                // przycinamy dodaych od wersji 67
                Configs.RemoveAll(x => x is ModbusBaseConfig);
                Configs.RemoveAll(x => x is ModbusTableBaseConfig);
                Configs.RemoveAll(x => x is TopologyRstpBasicConfig);
                Configs.RemoveAll(x => x is TopologyPortConfig);
                Configs.RemoveAll(x => x is TopologyRstpBasicStatus);
                Configs.RemoveAll(x => x is TopologyRstpStatus);
                Configs.RemoveAll(x => x is StaticMacBaseConfig);
                Configs.RemoveAll(x => x is Dot1xBaseConfig);
                Configs.RemoveAll(x => x is RadiusBaseConfig);
                Configs.RemoveAll(x => x is PortDot1xBaseConfig);
                Configs.RemoveAll(x => x is PortDot1xBaseStatus);
                Configs.RemoveAll(x => x is PortAuthTrapTableConfig);
            }
        }
        protected override void AddExtension()
        {
            base.AddExtension();
        }
        /// <summary>
        /// Index order matches PortNames: 0–23 are P1–P24, 24–25 are X1–X2 and 26 is G1. Any other
        /// index falls through the switch and returns null.
        /// </summary>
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
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                case 21:
                case 22:
                case 23:
                    // The third argument is true for the P ports. The cast is needed to set
                    // PortPoePowerLimits, because cr is declared as the base CfgCreatorPort.
                    // Handing in this device applies the 0–30 per-port and 240 per-chip values
                    // below.
                    if (Version >= 67)
                    {
                        cr = new CfgCreatorPort100Tx2X124v067(idx, PortRemap, true);
                        (cr as CfgCreatorPort100Tx2X124v067).PortPoePowerLimits = this;
                    }
                    else
                    {
                        cr = new CfgCreatorPort100Tx2X124v065(idx, PortRemap, true);
                        (cr as CfgCreatorPort100Tx2X124v065).PortPoePowerLimits = this;
                    }
                    break;
                case 24:
                case 25:
                    // Three bands: 71 and up, 67 to 70, and below 67.
                    if (Version >= 71)
                        cr = new CfgCreatorPortSFP2X124v071(idx, PortRemap);
                    else if (Version >= 67)
                        cr = new CfgCreatorPortSFP2X124v067(idx, PortRemap);
                    else
                        cr = new CfgCreatorPortSFP2X124v065(idx, PortRemap);
                    break;
                case 26:
                    // G1 gets false as the third argument and, unlike the P ports, no PoE limit
                    // source.
                    if (Version >= 67)
                        cr = new CfgCreatorPort1000T2X124v067(idx, PortRemap, false);
                    else
                        cr = new CfgCreatorPort1000T2X124v065(idx, PortRemap);
                    break;

            }

            return cr;
        }
        protected override int TotalVlan => 64;

        /// <summary>
        /// Has 27 names, equal to TotalPorts, and a new array is built on every read.
        /// </summary>
        protected override string[] PortNames => new string[] { "P1", "P2", "P3", "P4", "P5", "P6", "P7", "P8", "P9", "P10", "P11", "P12", "P13", "P14", "P15", "P16", "P17", "P18", "P19", "P20", "P21", "P22", "P23", "P24", "X1", "X2", "G1" };
        protected override int[] PortRemap => PortRemapUni;
        public override bool Has3ChannelVoltage => true;
        protected override bool EnabledInitialPriority => true;
        protected override bool UseUNI => true;

        #region IPoePowerPerPortConfig Members

        /// <summary>
        /// The chip total equals eight ports at the 30 maximum, since 8 × 30 = 240.
        /// </summary>
        public int MinPoePowerOnPort { get { return 0; } }
        public int MaxPoePowerOnPort { get { return 30; } }
        public int TotalPoePowerOnChip { get { return 240; } }

        #endregion

        /// <summary>
        /// Builds a new 24-entry array on every read. Indices 0–7 map to chip 0, 8–15 to chip 1 and
        /// 16–23 to chip 2; for example P10 (index 9) maps to chip 1. Indices 24–26 have no entry.
        /// </summary>
        protected override int[] UsemiChipIndexPerPort
        {
            get
            {
                int[] data = new int[24];
                for (int i = 0; i < 8; i++)
                    data[i] = 0;
                for (int i = 8; i < 16; i++)
                    data[i] = 1;
                for (int i = 16; i < 24; i++)
                    data[i] = 2;
                return data;
            }
        }

        protected override int TotalStaticMac => 16;

        /// <summary>
        /// The flags are OR-ed into one value. It includes three PoE chip sensors, as many as the
        /// chip indices 0 to 2 above.
        /// </summary>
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
