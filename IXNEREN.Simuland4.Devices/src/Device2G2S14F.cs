/*
 * Models a device with seven ports and two buses whose configuration list is built according to
 * the firmware Version it was created with. InitConfig first runs the base setup, then swaps base
 * entries for bus, Ethernet, MIOS, IGMP and IP entries from creators that match the version, and
 * adds topology mode and RSTP port entries. AddExtension adds syslog and camera entries.
 * NewPortCfgCreator, PortNames and PortRemap describe the seven ports by index. Buses and
 * RstpPorts are views over Configs that are only set inside InitConfig, and RstpPorts is set only
 * from version 54.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using IXNEREN.Share;


#region Device v47 (20F)

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Meets IRstpPortList and IBusList through the RstpPorts and Buses properties, both of which
    /// read the lists built in InitConfig.
    /// </summary>
    public class Device2G2S14F : Device2G214E, IRstpPortList, IBusList
    {

        /// <summary>
        /// Assigned only when Version &gt;= 54, so below that it stays null.
        /// </summary>
        private TopologyRstpPortListConfig _rstpPorts;
        /// <summary>
        /// Built right after the bus entries are recreated, so it wraps the new per-bus configs.
        /// </summary>
        private BusList _buses;

        #region Constructors

        public Device2G2S14F() : base() { }
        public Device2G2S14F(int v) : base(v) { }
        public Device2G2S14F(int v, string con) : base(v, con) { }
        public Device2G2S14F(int v, Connection con) : base(v, con) { }

        #endregion

        #region Properties

        /// <summary>
        /// Seven ports, matching the seven entries in PortNames and the indices 0 to 6 that
        /// NewPortCfgCreator handles.
        /// </summary>
        public override int TotalPorts { get { return 7; } }

        public override int TotalPoEPorts { get { return 0; } }

        /// <summary>
        /// InitConfig creates one bus config and one bus Ethernet config for each index, here 0 and
        /// 1.
        /// </summary>
        public override int TotalBuses { get { return 2; } }

        protected override int TotalTampers { get { return 0; } }
        protected override int TotalVlan
        {
            get
            {
                // From version 72 the VLAN count is 32; older versions keep the base value.
                if (Version >= 72)
                    return 32;
                return base.TotalVlan;
            }
        }
        protected override bool HasExtendedRAM { get { return true; } }

        public TopologyRstpPortListConfig RstpPorts
        {
            get { return _rstpPorts; }
        }
        #endregion

        #region Device Overrides

        protected override void InitConfig()
        {
            base.InitConfig();

            // Bussen
            Configs.RemoveAll(x => x is BusBaseConfig);
            // The base bus entries are removed first so that each bus index gets exactly one entry
            // from the creator for its version, e.g. Version 66 gives the V64 creator for buses 0
            // and 1.
            for (int i = 0; i < TotalBuses; i++)
            {
                if (Version >= 69)
                {
                    CfgCreatorBusSwitchFV69SNMP bus = new CfgCreatorBusSwitchFV69SNMP(i);
                    AddFromCreator(bus);
                }
                else if (Version >= 64)
                {
                    CfgCreatorBusSwitchFV64SNMP bus = new CfgCreatorBusSwitchFV64SNMP(i);
                    AddFromCreator(bus);
                }
                else
                {
                    CfgCreatorBusSwitchEV50SNMP bus = new CfgCreatorBusSwitchEV50SNMP(i);
                    AddFromCreator(bus);

                }

            }
            // Must follow the loop so the list is built over the freshly added bus entries.
            _buses = new BusList(Configs);

            // Port for Bus
            Configs.RemoveAll(x => x is EthernetBaseConfig);
            // After the base Ethernet entries are removed, each bus gets one bus Ethernet entry,
            // and one IO Ethernet entry is added below.
            for (int i = 0; i < TotalBuses; i++)
            {
                if (Version >= 54)
                {
                    CfgCreatorEthernetSwitchBusV54SNMP ether = new CfgCreatorEthernetSwitchBusV54SNMP(i);
                    AddFromCreator(ether);
                }
                else
                {
                    CfgCreatorEthernetSwitchBusV25SNMP ether = new CfgCreatorEthernetSwitchBusV25SNMP(i);
                    AddFromCreator(ether);
                }
            }

            if (Version >= 54)
            {
                CfgCreatorEthernetSwitchIoV54SNMP ether = new CfgCreatorEthernetSwitchIoV54SNMP();
                AddFromCreator(ether);
            }
            else
            {
                CfgCreatorEthernetSwitchIoV41 ether = new CfgCreatorEthernetSwitchIoV41();
                AddFromCreator(ether);
            }

            // Mulitcast MIOS
            if (Configs.OfType<MiosGeneralBaseConfig>().Count() > 0)
            {
                // MIOS is replaced only when the base created one; the third creator argument
                // tells it whether a syslog config is present in Configs at this point.
                Configs.Remove(Configs.OfType<MiosGeneralBaseConfig>().SingleOrDefault());
                CfgCreatorMiosV50 mios = new CfgCreatorMiosV50(true, false, Configs.OfType<SyslogBaseConfig>().Count() > 0);
                AddFromCreator(mios);
            }

            // Topology modes
            if (Version >= 54)
            {
                CfgCreatorTopologyMode topologyMode = new CfgCreatorTopologyMode(true);
                AddFromCreator(topologyMode);
                // Builds topology entries from the PortAtuBaseConfig entries already in Configs;
                // the list on the next line is created afterwards so it includes them.
                AddRstpPorts();
                _rstpPorts = new TopologyRstpPortListConfig(Configs);
            }

            // IGMP
            if (Version >= 57)
            {
                // Single requires exactly one IGMP entry from the base setup and throws
                // InvalidOperationException if there are none or several.
                Configs.Remove(Configs.OfType<IgmpBaseConfig>().Single());
                CfgCreatorIgmpV57 igmp = new CfgCreatorIgmpV57();
                AddFromCreator(igmp);
            }

            if (Version >= 73)
            {
                // IP Ixneren
                Configs.Remove(Configs.OfType<IpIxnerenConfig>().SingleOrDefault());
                // Replaces any existing IP entry with the version 1 creator from version 73 on.
                CfgCreatorIpIxnerenV1 cfgCreatorIpIxneren = new CfgCreatorIpIxnerenV1();
                AddFromCreator(cfgCreatorIpIxneren);
            }
        }

        /// <summary>
        /// Software Migration Syslog, CAM auf den entsprechenden Versionen hinzufügen
        /// </summary>
        protected override void AddExtension()
        {
            // Base extensions come first, then syslog from version 50 and camera entries from
            // version 55.
            base.AddExtension();

            if (Version >= 50)
            {
                CfgCreatorSyslogV01 syslog = new CfgCreatorSyslogV01();
                AddFromCreator(syslog);
            }

            if (Version >= 55)
            {
                // After the old camera tables are removed, CamCount camera entries named from
                // "Camera 1", 16 text entries and 8 command entries are added, all numbered from
                // 1.
                Configs.RemoveAll(x => x is CameraTableBaseConfig);

                // Create Cameras for each CAM
                for (int i = 0; i < CamCount; i++)
                {
                    CfgCreatorCamV2SNMP CAM = new CfgCreatorCamV2SNMP(i, string.Format("Camera {0}", i + 1));
                    AddFromCreator(CAM);
                }

                // MessageText for Camera Text Noti
                for (int i = 0; i < 16; i++)
                {
                    CfgCreatorCamTextSNMP CAMText = new CfgCreatorCamTextSNMP(i, string.Format("Text {0}", i + 1));
                    AddFromCreator(CAMText);
                }

                // Command for Camera Command URL
                for (int i = 0; i < 8; i++)
                {
                    CfgCreatorCamUrlModeSNMP CAMCommand = new CfgCreatorCamUrlModeSNMP(i, string.Format("Command {0}", i + 1));
                    AddFromCreator(CAMCommand);
                }
            }
        }

        protected override bool EnabledOamEfm
        {
            get
            {
                // OAM EFM is switched off for every version of this device.
                return false;
            }
        }
        protected override bool UseUNI
        {
            get
            {
                // UNI is on from version 73, which also selects the _UNI port creators and
                // PortRemapUni.
                if (Version >= 73)
                    return true;
                return false;
            }
        }

        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort cfgPort = null;

            // Indices 0 to 3 are copper 100Tx ports, 4 is the 1000T port, and 5 and 6 are the SFP
            // ports (1000X creators below version 57); any other index returns null.
            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    if (Version >= 73)
                        cfgPort = new CfgCreatorPort100Tx6097v064_UNI(idx, PortRemap);
                    else if (Version >= 64)
                        cfgPort = new CfgCreatorPort100Tx6097v064(idx, PortRemap);
                    else if (Version >= 57)
                        cfgPort = new CfgCreatorPort100Tx6097v057(idx, PortRemap);
                    else if (Version >= 50)
                        cfgPort = new CfgCreatorPort100TxPoe6097v050(idx, PortRemap);
                    else
                    {
                        cfgPort = new CfgCreatorPort100Tx6097(idx, PortRemap);
                    }
                    break;

                case 4:
                    // The extra true argument is passed only from version 57 on; the 55 and 50
                    // creators take just the index and remap.
                    if (Version >= 73)
                        cfgPort = new CfgCreatorPort1000T6097v064_UNI(idx, PortRemap, true);
                    else if (Version >= 64)
                        cfgPort = new CfgCreatorPort1000T6097v064(idx, PortRemap, true);
                    else if (Version >= 57)
                        cfgPort = new CfgCreatorPort1000T6097v057(idx, PortRemap, true);
                    else if (Version >= 55)
                        cfgPort = new CfgCreatorPort1000T6097v055(idx, PortRemap);
                    else if (Version >= 50)
                        cfgPort = new CfgCreatorPort1000T6097v050(idx, PortRemap);
                    else
                    {
                        cfgPort = new CfgCreatorPort1000T6097(idx, PortRemap);
                    }
                    break;

                case 5:
                case 6:
                    if (Version >= 73)
                    {
                        cfgPort = new CfgCreatorPortSFP6097v071_UNI(idx, PortRemap);
                        // CfgCreatorPortSFP6097v064_UNI nicht existent, deswegen wird von 64 auf 71 gestiegen.
                    }
                    else if (Version >= 71)
                        cfgPort = new CfgCreatorPortSFP6097v071(idx, PortRemap);
                    else if (Version >= 64)
                        cfgPort = new CfgCreatorPortSFP6097v064(idx, PortRemap);
                    else if (Version >= 57)
                        cfgPort = new CfgCreatorPortSFP6097v057(idx, PortRemap);
                    else if (Version >= 50)
                        cfgPort = new CfgCreatorPort1000X6097v050(idx, PortRemap);
                    else
                    {
                        cfgPort = new CfgCreatorPort1000X6097(idx, PortRemap);
                    }
                    break;
            }

            return cfgPort;
        }

        /// <summary>
        /// Names follow the port indices: P1 to P5 for 0 to 4, and G1 and G2 for 5 and 6.
        /// </summary>
        protected override string[] PortNames { get { return new string[] { "P1", "P2", "P3", "P4", "P5", "G1", "G2" }; } }

        protected override int[] PortRemap
        {
            get
            {
                if (UseUNI)
                    return PortRemapUni;
                // Non-UNI mapping by index, e.g. P1 (index 0) maps to 1, P5 (index 4) to 10, and
                // G2 (index 6) to 8.
                return new int[] { 1, 2, 3, 4, 10, 9, 8 };
            }
        }

        public override IXNEREN.Share.IxnerenRing[] PortsForRing
        {
            get
            {
                // The ring uses the two SFP ports, G1 and G2.
                return PopulateRings(new string[] { "G1", "G2" });
            }
        }

        protected override int CpuPortIdx
        {
            get
            {
                return 0;
            }
        }
        protected override bool HasDot1x
        {
            get
            {
                // 802.1X is available from version 62.
                return Version >= 62;
            }
        }


        protected override string GetRemapName(int idx)
        {
            // Indices below TotalRemapDev get fixed names, e.g. idx 4 gives "RINGOK"; if
            // TotalRemapDev is above 8, indices 8 and up fall to the default and give "IN{idx+1}".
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
            else
            {
                // Beyond TotalRemapDev the names repeat in blocks of eight, e.g. with
                // TotalRemapDev 8, idx 14 gives cur 6 and "TAMPER", and idx 10 gives cur 2 and
                // "IN3".
                int cur = idx - TotalRemapDev;
                cur %= 8;
                switch (cur)
                {
                    case 6:
                        return string.Format("TAMPER");
                    case 7:
                        return string.Format("ACTIVE");
                    default:
                        return string.Format("IN{0}", cur + 1);
                }
            }
        }
        #endregion

        /// <summary>
        /// Generate Software Port Config for Ethernet, Combo and Sfp ports.
        /// </summary>
        protected void AddRstpPorts()
        {
            // Adds one topology entry per PortAtuBaseConfig in enumeration order, using index i
            // and that entry's PortName.
            for (var i = 0; i < Configs.OfType<PortAtuBaseConfig>().Count(); i++)
            {
                CfgCreatorTopology rstpPort = new CfgCreatorTopology(i, Configs.OfType<PortAtuBaseConfig>().ElementAt(i).PortName);
                AddFromCreator(rstpPort);
            }
        }

        /// <summary>
        /// Stays null until InitConfig has built the bus list.
        /// </summary>
        public BusList Buses
        {
            get { return _buses; }
        }
    }
}

#endregion
