/*
 * Narrows its parent to nine ports, eight of them PoE, with no buses, inputs, outputs or tampers.
 * InitConfig lets the parent build Configs, then installs a topology mode creator built with
 * false. It also strips every ring, ring trap, ring status and MIOS entry. Port creation goes to
 * the parent for indexes 0 to 8, and the remap skips position 8 unless UNI mapping is on.
 */
using IXNEREN.Share;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Converter GRS-E1017 8UTP-PoE +/- & SFP Ethernet Gigabit converter
    /// </summary>
    /// <remarks>
    /// GRS-E1017 8UTP-PoE +/- & SFP Ethernet Gigabit converter
    /// </remarks>
    public class Device2G1C08FCPlus : Device2G2C08FPlus
    {
        #region Construction
        public Device2G1C08FCPlus() : base() { } //Call parent default constructor
        public Device2G1C08FCPlus(int v) : base(v) { }
        public Device2G1C08FCPlus(int v, string con) : base(v, con) { }
        public Device2G1C08FCPlus(int v, Connection con) : base(v, con) { }
        #endregion

        #region Specific
        #region Ports
        public override int TotalPorts { get { return 9; } }
        public override int TotalPoEPorts { get { return 8; } }       
        #endregion      
        #region Buses
        public override int TotalBuses { get { return 0; } }
        #endregion
        #region Outputs
        protected override int TotalOutputsDev { get { return 0; } }
        #endregion
        #region Inputs
        protected override int TotalInputsDev { get { return 0; } }
        #endregion
        #region Tampers
        protected override int TotalTampers { get { return 0; } }
        #endregion
        #region RSTP
        TopologyRstpPortListConfig _rstpPorts;
        public TopologyRstpPortListConfig RstpPorts { get { return _rstpPorts; } }
        #endregion
        #endregion

        #region CreateCfgObj and ActionConfig
        #region InitConfig
        protected override void InitConfig()
        {
            base.InitConfig();
            #region Topology Mode
            Configs.RemoveAll(x => x is TopologyModeBaseConfig);
            CfgCreatorTopologyMode testTopologyMode = new CfgCreatorTopologyMode(false);            
            AddFromCreator(testTopologyMode);
            #endregion

            #region Ring
            // Ring and MIOS entries are removed with no replacement, so InitConfig leaves this
            // device without ring or MIOS configuration.
            Configs.RemoveAll(x => x is RingBaseConfig);
            Configs.RemoveAll(x => x is RingTrapTableConfig);
            Configs.RemoveAll(x => x is RingBaseStatus);
            #endregion

            #region Mios
            Configs.RemoveAll(x => x is MiosBaseConfig);
            Configs.RemoveAll(x => x is MiosDevicesBaseConfig);
            Configs.RemoveAll(x => x is MiosTableBaseConfig);
            #endregion
        }
        protected override void AddExtension()
        {
            base.AddExtension();
        }
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort ccreator = null;
            // Both ranges hand off to the parent, so indexes 0 to 8 are accepted; any other index
            // yields null.
            if ((idx >= 0) && (idx <= 7))
            {
                ccreator = base.NewPortCfgCreator(idx);
            }
            else if (idx == 8)
            {
                ccreator = base.NewPortCfgCreator(idx);
            }
            return ccreator;
        }        
        #endregion
        #endregion

        #region Specific
        protected override string[] PortNames
        {
            get { return new string[] { "P1", "P2", "P3", "P4", "P5", "P6", "P7", "P8", "G1" }; }
        }
        protected override int[] PortRemap
        {
            get
            {
                if(UseUNI)
                {
                    return PortRemapUni;
                }
                // Without UNI, the ninth port G1 maps to 9 and position 8 is skipped; with UNI,
                // PortRemapUni is returned instead.
                return new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 9 };
            }
        }
        protected override int CpuPortIdx { get { return 10; } }
        #endregion

        #region RSTP
        protected void AddRstpPorts()
        {
            // Adds one topology creator per PortAtuBaseConfig, using its position as the index and
            // its PortName as the label. Count and ElementAt run the OfType query again on every
            // pass.
            IEnumerable<PortAtuBaseConfig> portConfigs = Configs.OfType<PortAtuBaseConfig>();
            for (int i = 0; i < portConfigs.Count<PortAtuBaseConfig>(); i++)
            {
                CfgCreatorTopology testTopology = new CfgCreatorTopology(i, portConfigs.ElementAt<PortAtuBaseConfig>(i).PortName);
                AddFromCreator(testTopology);
            }
        }
        #endregion
    }
}
