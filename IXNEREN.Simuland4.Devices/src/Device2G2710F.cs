/*
 * Models a ten-port switch device without PoE on top of Device2G214E, with RSTP, ring and IGMP
 * configuration that depends on firmware Version. InitConfig runs the base step and then acts at
 * versions 54, 55 and 57 on the shared Configs collection. It adds topology entries, swaps the
 * single ring config and status for four ring entries, and swaps the IGMP entry. AddExtension
 * layers syslog, MIOS and SNMP camera entries in the same way. NewPortCfgCreator chooses a creator
 * per index and version, and RstpPorts, Rings and the explicit IRingList.Mode expose views over
 * Configs built during InitConfig.
 */
using System;
using System.Linq;
using DeviceGenerator;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Device3Gamma 2G2710F
    /// </summary>
    public class Device2G2710F : Device2G214E, IRstpPortList, IRingList
    {
        #region Private Variables
        /// <summary>
        /// Null unless InitConfig ran with Version 54 or higher.
        /// </summary>
        TopologyRstpPortListConfig _rstpPorts = null;
        /// <summary>
        /// Built at the end of the ring step in InitConfig for every version, so it is null only
        /// before InitConfig has run.
        /// </summary>
        RingList _rings = null;
        #endregion
        #region Constructor

        public Device2G2710F() : base() { }
        public Device2G2710F(int v) : base(v) { }
        public Device2G2710F(int v, string con) : base(v, con) { }
        public Device2G2710F(int v, Connection con) : base(v, con) { }

        #endregion
        #region Implementation
        public override int TotalPorts { get { return 10; } }

        public override int TotalPoEPorts { get { return 0; } }

        protected override int TotalTampers
        {
            get
            {
                return 0;
            }
        }

        protected override int TotalVlan
        {
            get
            {
                // From version 72 the device reports 32 VLANs; older versions keep the base count.
                if (Version >= 72)
                    return 32;

                return base.TotalVlan;
            }
        }

        protected override bool HasExtendedRAM { get { return true; } }

        #region RSTP and Ring Port

        public TopologyRstpPortListConfig RstpPorts
        {
            get
            {
                return _rstpPorts;
            }
        }

        public RingList Rings
        {
            get
            {
                return _rings;
            }
        }

        TopologyMode IRingList.Mode
        {
            get
            {
                // Reports NONE when no topology mode object is present, instead of dereferencing
                // null.
                return this.TopologyMode == null ? IXNEREN.Simuland4.Devices.TopologyMode.NONE : this.TopologyMode.Mode;
            }
        }
        #endregion
        protected override void InitConfig()
        {
            base.InitConfig();
            // The topology mode entry must exist before the per-port topology entries, and the
            // list is built last so that it includes them.
            if (this.Version >= 54)
            {
                CfgCreatorTopologyMode topologyMode = new CfgCreatorTopologyMode(supportsRing: true);
                AddFromCreator(topologyMode);
                AddRstpPorts();
                _rstpPorts = new TopologyRstpPortListConfig(Configs);
            }


            // Single throws unless exactly one ring config and one ring status are present, so
            // from version 55 the base must supply one of each. Both are replaced by four ring
            // entries, each with status.
            if (this.Version >= 55)
            {
                Configs.Remove(Configs.Single(c => c is RingBaseConfig));
                Configs.Remove(Configs.Single(c => c is RingBaseStatus));

                for (int i = 0; i < 4; i++)
                {
                    CfgCreatorRing10V54 cfg = new CfgCreatorRing10V54(i, withStatus: true);
                    AddFromCreator(cfg);
                }
            }
            // Built after the ring swap, so that from version 55 it covers the four new ring
            // entries.
            _rings = new RingList(Configs);

            // From version 57 the one IGMP entry is replaced by the V57 variant; Single throws if
            // there is none or more than one.
            if (this.Version >= 57)
            {
                Configs.Remove(Configs.OfType<IgmpBaseConfig>().Single());
                CfgCreatorIgmpV57 cfgIgmp = new CfgCreatorIgmpV57();
                AddFromCreator(cfgIgmp);
            }
        }

        protected override void AddExtension()
        {
            base.AddExtension();

            // Syslog is added from 50 and the general MIOS entry, when present, becomes the V50
            // variant with bus 1 and syslog in use. From 55 the camera table is rebuilt as SNMP
            // entries.
            if (this.Version >= 50)
            {
                CfgCreatorSyslogV01 cfgSyslog = new CfgCreatorSyslogV01();
                AddFromCreator(cfgSyslog);

                if (Configs.OfType<MiosGeneralBaseConfig>().Count() > 0)
                {
                    Configs.Remove(Configs.OfType<MiosGeneralBaseConfig>().SingleOrDefault());
                    CfgCreatorMiosV50 cfgMiosV50 = new CfgCreatorMiosV50(Bus1Used: true, Bus2Used: false, SyslogUsed: true);
                    AddFromCreator(cfgMiosV50);
                }
            }

            if (this.Version >= 55)
            {
                Configs.RemoveAll(x => x is CameraTableBaseConfig);

                for (int i = 0; i < CamCount; i++)
                {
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
        /// Ports 0 to 6 are FX, 7 and 8 are 1000X and 9 is 1000T, and the highest matching
        /// threshold wins. Version 56 therefore gives the v055 creator for ports 7 to 9 but the
        /// v050 creator for ports 0 to 6. Version 57 and up also turns on extension statistics, and
        /// other indices return null.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort result = null;
            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                    if (Version >= 57)
                        result = new CfgCreatorPort100Fx6097V057(idx, PortRemap, extensionStatistics: true);
                    else if (this.Version >= 50)
                        result = new CfgCreatorPort100Fx6097v050(idx, PortRemap);
                    else
                        result = new CfgCreatorPort100Fx6097(idx, PortRemap);
                    break;
                case 7:
                case 8:
                    if (Version >= 57)
                        result = new CfgCreatorPort1000X6097v057(idx, PortRemap, extensionStatistics: true);
                    else if (Version >= 55)
                        result = new CfgCreatorPort1000X6097v055(idx, PortRemap);
                    else if (this.Version >= 50)
                        result = new CfgCreatorPort1000X6097v050(idx, PortRemap);
                    else
                        result = new CfgCreatorPort1000X6097(idx, PortRemap);
                    break;
                case 9:
                    if (Version >= 57)
                        result = new CfgCreatorPort1000T6097v057(idx, PortRemap, extensionStatistics: true);
                    else if (Version >= 55)
                        result = new CfgCreatorPort1000T6097v055(idx, PortRemap);
                    else if (this.Version >= 50)
                        result = new CfgCreatorPort1000T6097v050(idx, PortRemap);
                    else
                        result = new CfgCreatorPort1000T6097(idx, PortRemap);
                    break;
                default:
                    break;
            }
            return result;
        }

        protected override string[] PortNames { get { return new string[] { "P1", "P2", "P3", "P4", "P5", "P6", "P7", "P8", "P9", "P10" }; } }

        /// <summary>
        /// Indices 0 to 6 keep their numbers and P8, P9 and P10 go to switch ports 8, 9 and 10.
        /// This leaves switch port 7, the CpuPortIdx value, without a front port.
        /// </summary>
        protected override int[] PortRemap { get { return new int[] { 0, 1, 2, 3, 4, 5, 6, 8, 9, 10 }; } }

        protected override int CpuPortIdx { get { return 7; } }

        public override IxnerenRing[] PortsForRing
        {
            get
            {
                // Only eight of the ten ports are ring candidates: P7 and P10 are left out.
                return PopulateRings(new string[] { "P1", "P2", "P3", "P4", "P5", "P6", "P8", "P9" });
            }
        }

        protected override bool HasDot1x
        {
            get
            {
                return Version >= 62;
            }
        }
        #endregion

        /// <summary>
        /// For idx &gt;= TotalRemapDev the offset wraps modulo 8, so an offset of 15 gives 7,
        /// "ACTIVE", and an offset of 3 gives "IN4".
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

        /// <summary>
        /// Topology index i is the position of the port config in Configs, so topology entries
        /// follow the order in which the port configs were added.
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
    }
}
