/*
 * Reduces its parent to a four-port, one-bus device with no inputs, outputs or PoE ports.
 * InitConfig runs the parent's setup, installs a topology mode creator built with false, and
 * removes ring, ring trap and ring status entries. It then drops the index 1 bus and V54 bus
 * Ethernet entries, so only bus 0 is kept. Ports 0 to 2 and the SFP port 3 get creators chosen by
 * Version.
 */
using IXNEREN.Share;
using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Converter GRS-F1003 3SFP Ethernet Gigabit converter
    /// </summary>
    /// <remarks>
    /// GRS-F1003 3SFP Ethernet Gigabit converter
    /// </remarks>
    internal class Device2G1S03FCR : Device2G2S03F
    {
        #region Construction
        public Device2G1S03FCR() : base() { } //Call parent default constructor
        public Device2G1S03FCR(int v) : base(v) { }
        public Device2G1S03FCR(int v, string con) : base(v, con) { }
        public Device2G1S03FCR(int v, Connection con) : base(v, con) { }
        #endregion

        #region CrekteCfgObj and ActionConfig
        protected override void InitConfig()
        {
            base.InitConfig();

            #region Topology Mode
            Configs.RemoveAll(x => x is TopologyModeBaseConfig);
            CfgCreatorTopologyMode testTopologyMode = new CfgCreatorTopologyMode(false);
            AddFromCreator(testTopologyMode);
            #endregion

            #region Ring
            Configs.RemoveAll(x => x is RingBaseConfig);
            Configs.RemoveAll(x => x is RingTrapTableConfig);
            Configs.RemoveAll(x => x is RingBaseStatus);
            #endregion

            #region Buses
            // Only index 1 entries are dropped, which keeps index 0 in line with TotalBuses of 1.
            // The second filter matches EthernetSwitchBusV54ConfigSNMP and its subclasses only.
            Configs.RemoveAll(x => (x is BusBaseConfig) && (x as BusBaseConfig).Index == 1);
            Configs.RemoveAll(x => (x is EthernetSwitchBusV54ConfigSNMP) && (x as EthernetSwitchBusV54ConfigSNMP).Index == 1);
            #endregion
        }
        #endregion

        #region Ports/Buses
        #region Ports
        public override int TotalPorts { get { return 4; } }
        #endregion

        #region Outputs
        protected override int TotalOutputsDev { get { return 0; } }
        #endregion
        #region Inputs
        protected override int TotalInputsDev { get { return 0; } }
        #endregion

        #region Poe
        public override int TotalPoEPorts { get { return 0; } }
        #endregion
        #endregion

        #region Buses
        public override int TotalBuses { get { return 1; } }
        #endregion

        #region Specific
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort ccreator = null;
            // Copper ports 0 to 2 use the UNI creator from Version 73, the 6165 creator for 64 to
            // 72, and the 6097 creator for older versions.
            if ((idx >= 0) && (idx <= 2))
            {
                if (Version >= 73)
                {
                    ccreator = new CfgCreatorPort100Tx6165v064_UNI(idx, PortRemap);
                }
                else if (Version >= 64)
                {
                    ccreator = new CfgCreatorPort100Tx6165v064(idx, PortRemap);
                }
                else
                {
                    ccreator = new CfgCreatorPort100Tx6097v057(idx, PortRemap);
                }
            }
            else if(idx == 3)
            {
                // The SFP port goes to the parent from Version 64 and to the 6165 SFP creator
                // before that. Indexes outside 0 to 3 return null.
                if (Version >= 64)
                {
                    ccreator = base.NewPortCfgCreator(idx);
                }
                else
                {
                    ccreator = new CfgCreatorPortSFP6165v057(idx, PortRemap);
                }
            }
            return ccreator;
        }

        protected override string[] PortNames
        {
            get { return new string[] { "P1", "P2", "P3", "G1" }; }
        }
        protected override int[] PortRemap
        {
            get
            {
                if(UseUNI)
                {
                    return PortRemapUni;
                }
                // Non-UNI remap: P1 to P3 at 1 to 3 and G1 at 5, with 0 and 4 unused.
                return new int[] { 1, 2, 3, 5 };
            }
        }
        #region Http Ring
        /// <summary>
        /// No port names are passed here, unlike devices that list their ring ports.
        /// </summary>
        public override IxnerenRing[] PortsForRing { get { return PopulateRings(); } }
        #endregion
        #endregion
    }
}
