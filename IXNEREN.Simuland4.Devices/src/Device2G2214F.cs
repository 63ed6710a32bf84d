/*
 * Models a nine-port switch device with four PoE ports on top of Device2G214E, and varies its
 * configuration set by firmware Version. InitConfig and AddExtension first run the base step. They
 * then add, remove or swap entries in the shared Configs collection through AddFromCreator, with
 * each higher version threshold layering further changes. NewPortCfgCreator is called per port
 * index to pick a version-specific port creator, and PortRemap places each front port on a switch
 * port. From version 54 one RSTP topology entry is added per port config and wrapped in the list
 * that RstpPorts exposes.
 */
using System;
using System.Linq;
using DeviceGenerator;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Device3Gamma 2G2214F
    /// </summary>
    public class Device2G2214F : Device2G214E, IRstpPortList
    {
        #region Private Variables
        /// <summary>
        /// Stays null until InitConfig runs with Version 54 or higher, so RstpPorts returns null
        /// for older versions.
        /// </summary>
        TopologyRstpPortListConfig _rstpPorts = null;

        #endregion

        #region Constructor

        public Device2G2214F() : base() { }
        public Device2G2214F(int  v) : base(v) { }
        public Device2G2214F(int v, string con) : base(v, con) { }
        public Device2G2214F(int v, Connection con) : base(v, con) { }

        #endregion

        #region Implementation
        /// <summary>
        /// Must agree with the nine entries of PortNames and PortRemap and with the cases 0 to 8
        /// handled in NewPortCfgCreator.
        /// </summary>
        public override int TotalPorts { get { return 9; } }

        /// <summary>
        /// Counts ports 0 to 3, the ones given PoE creators in NewPortCfgCreator.
        /// </summary>
        public override int TotalPoEPorts { get { return 4; } }

        protected override int TotalTampers { get { return 0; } }
        protected override bool HasExtendedRAM { get { return true; } }

        #region Topology 2G2214F

        public TopologyRstpPortListConfig RstpPorts
        {
            get
            {
                return _rstpPorts;
            }
        }

        protected override void InitConfig()
        {
            base.InitConfig();
            // Order matters here: the topology mode entry is added first, then one topology entry
            // per port config, and only then is the list built from Configs, so that it sees the
            // new entries.
            if (this.Version >= 54)
            {
                CfgCreatorTopologyMode topologyMode = new CfgCreatorTopologyMode(supportsRing: true);
                AddFromCreator(topologyMode);
                AddRstpPorts();
                _rstpPorts = new TopologyRstpPortListConfig(Configs);
            }
        }

        protected override void AddExtension()
        {
            base.AddExtension();      
            
            // From version 50 a syslog entry is added, and an existing general MIOS entry is
            // replaced by the V50 variant with bus 1 and syslog marked used and bus 2 unused.
            if (this.Version >= 50)
            {
                CfgCreatorSyslogV01 cfgSyslog = new CfgCreatorSyslogV01();
                AddFromCreator(cfgSyslog);

                // SingleOrDefault throws if more than one such entry exists, so the swap assumes
                // at most one; with none present, nothing is removed or added.
                if (Configs.OfType<MiosGeneralBaseConfig>().Count() > 0)
                {
                    Configs.Remove(Configs.OfType<MiosGeneralBaseConfig>().SingleOrDefault());
                    CfgCreatorMiosV50 cfgMiosV50 = new CfgCreatorMiosV50(Bus1Used: true, Bus2Used: false, SyslogUsed: true);
                    AddFromCreator(cfgMiosV50);
                }
            }

            // From version 55 every camera table entry is dropped and rebuilt as CamCount SNMP
            // camera entries, 16 text entries and 8 URL mode command entries.
            if (this.Version >= 55)
            {
                Configs.RemoveAll(x => x is CameraTableBaseConfig);

                for (int i = 0; i < CamCount; i++)
                {
                    // The index is zero-based while the display name is one-based, so i = 0 gives
                    // "Camera 1".
                    CfgCreatorCamV2SNMP cfg = new CfgCreatorCamV2SNMP(i, string.Format("Camera {0}", i + 1));
                    AddFromCreator(cfg);
                }

                for (int i = 0; i < 16; i++)
                {
                    CfgCreatorCamTextSNMP cfg = new CfgCreatorCamTextSNMP(i, string.Format("Text {0}", i + 1));
                    AddFromCreator(cfg);
                }

                for (int i = 0; i < 8; i++)
                {
                    CfgCreatorCamUrlModeSNMP cfg = new CfgCreatorCamUrlModeSNMP(i, string.Format("Command {0}", i + 1));
                    AddFromCreator(cfg);
                }
            }
        }

        /// <summary>
        /// Picks the creator by physical port kind and firmware version, and each kind switches to
        /// its v050 creator at version 50. Any index outside 0 to 8 returns null.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort result = null;
            switch (idx)
            {
                case 0: //PoE
                case 1: //PoE
                case 2: //PoE
                case 3: //PoE
                    if( this.Version >= 50)
                        result = new CfgCreatorPort100TxPoe6097v050(idx, PortRemap);
                    else
                        result = new CfgCreatorPort100TxPoe6097v020(idx, PortRemap);
                    break;
                case 4: //FX
                case 5: //FX
                    if (this.Version >= 50)
                        result = new CfgCreatorPort100Fx6097v050(idx, PortRemap);
                    else
                        result = new CfgCreatorPort100Fx6097(idx, PortRemap);
                    break;
                case 6: //X
                case 7: //X
                    if (this.Version >= 50)
                        result = new CfgCreatorPort1000X6097v050(idx, PortRemap);
                    else
                        result = new CfgCreatorPort1000X6097(idx, PortRemap);
                    break;
                case 8: //T
                    if (this.Version >= 50)
                        result = new CfgCreatorPort1000T6097v050(idx, PortRemap);
                    else
                        result = new CfgCreatorPort1000T6097(idx, PortRemap);
                    break;
                default:
                    break;
            }
            return result;
        }

        protected override string[] PortNames { get { return new string[] { "P1", "P2", "P3", "P4", "P5", "P6", "P7", "P8", "P9" }; } }

        /// <summary>
        /// Maps port index to switch port number. Indices 0 to 5 keep their number, while P7, P8
        /// and P9 (indices 6, 7, 8) go to 8, 9 and 10, so switch ports 6 and 7 are skipped.
        /// </summary>
        protected override int[] PortRemap { get { return new int[] { 0,1,2,3,4,5,8,9,10}; } }

        /// <summary>
        /// 7 is not among the PortRemap values, so no front port lands on the CPU port.
        /// </summary>
        protected override int CpuPortIdx { get { return 7; } }

        /// <summary>
        /// Adds one topology entry per PortAtuBaseConfig, in the order these appear in Configs,
        /// using that entry's port name and its position as the topology index. The query is lazy,
        /// so Count and ElementAt re-enumerate Configs on every pass.
        /// </summary>
        protected void AddRstpPorts()
        {
            System.Collections.Generic.IEnumerable<PortAtuBaseConfig> portCfg = Configs.OfType<PortAtuBaseConfig>();
            for (int i = 0; i < portCfg.Count(); i++)
            {
                CfgCreatorTopology topo = new CfgCreatorTopology(i, portCfg.ElementAt(i).PortName);
                AddFromCreator(topo);
            }
        }

        protected override bool HasDot1x
        {
            get
            {
                // 802.1X support is switched on from version 62.
                return Version >= 62;
            }
        }
        #endregion

        /// <summary>
        /// Indices below TotalRemapDev get fixed signal names for 0 to 7, and "IN" plus the
        /// one-based index for 8 and above. Higher indices are taken relative to TotalRemapDev and
        /// wrap every 8. An offset of 14 gives 14 % 8 = 6, so "TAMPER", and an offset of 9 gives 1,
        /// so "IN2".
        /// </summary>
        protected override string GetRemapName(int idx)
        {
            if (idx < TotalRemapDev)
            {
                switch (idx)
                {
                    case 0:
                        return string.Format("IN1");
                    case 1:
                        return string.Format("IN2");
                    case 2:
                        return string.Format("PORT10");
                    case 3:
                        return string.Format("PORT11");
                    case 4:
                        return string.Format("RINGOK");
                    case 5:
                        return string.Format("TAMPBACK");
                    case 6:
                        return string.Format("TAMPER");
                    case 7:
                        return string.Format("ACTIVE");
                    default:
                        return string.Format("IN{0}", idx + 1);
                }
            }

            int tmp = idx - TotalRemapDev;
            tmp %= 8;
            switch (tmp)
            {
                case 6:
                    return string.Format("TAMPER");
                case 7:
                    return string.Format("ACTIVE");
                default:
                    return string.Format("IN{0}", tmp + 1);
            }
        }
        #endregion
    }
}
