/*
 * Models a ten-port device with two buses and builds its configuration objects from the firmware
 * Version. InitConfig first lets the parent class fill Configs. It then removes whole groups of
 * parent entries (buses, Ethernet, rings, mirroring, VLAN, static and dynamic MAC) and adds
 * versioned replacements through AddFromCreator. AddExtension does the same for ring traps and
 * cameras. Buses and Rings are built from Configs right after their creators run, so they stay
 * null until InitConfig has executed.
 */
using IXNEREN.Share;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Converter GRS-F1010 10GE (SFP) Ethernet Gigabit SNMP
    /// </summary>
    /// <remarks>
    /// GRS-F1010, 10 Gigabit converter
    /// </remarks>
    public class Device2G10SF : Device2G2710F, IRingList, IBusList
    {
        #region Construction
        /// <summary>
        /// The four constructors pass their arguments straight to the parent; setup happens later
        /// in the InitConfig and AddExtension overrides.
        /// </summary>
        public Device2G10SF() : base() { } //Call parent default constructor
        public Device2G10SF(int v) : base(v) { }
        public Device2G10SF(int v, string con) : base(v, con) { }
        public Device2G10SF(int v, Connection con) : base(v, con) { }
        #endregion

        //---

        #region Ports/Buses
        #region Ports
        public override int TotalPorts { get { return 10; } }
        /// <summary>
        /// Matches the two bus creators and two bus Ethernet creators that InitConfig adds for
        /// indexes 0 and 1.
        /// </summary>
        public override int TotalBuses { get { return 2; } }
        #endregion
        #endregion

        #region Vlan and Watchdogs by Version
        protected override bool UseCpuVlan
        {
            get
            {
                // CPU VLAN membership starts at Version 57. From then on InitConfig appends
                // CpuPortIdx to the VLAN port list, so the 10 remapped ports plus 63 give 11
                // entries.
                if (Version >= 57)
                {
                    return true;
                }
                return false;
            }
        }
        public override int TotalIpWatchdogs
        {
            get
            {
                // Version 52 and later report 16 IP watchdogs; earlier versions report 8.
                if (Version >= 52)
                {
                    return 16;
                }
                return 8;
            }
        }
        #endregion

        //---

        #region CreateCfgObj and ActionConfig
        #region Rings
        RingList _rings;
        /// <summary>
        /// Assigned only in InitConfig, after the five ring creators have been added, and null
        /// before that.
        /// </summary>
        public RingList Rings { get { return _rings; } }
        /// <summary>
        /// Explicit IRingList member that reports NONE when no TopologyMode object exists, instead
        /// of dereferencing null.
        /// </summary>
        TopologyMode IRingList.Mode { get { return (this.TopologyMode == null) ? IXNEREN.Simuland4.Devices.TopologyMode.NONE : this.TopologyMode.Mode; } }
        #endregion

        #region Cache on Save
        /// <summary>
        /// Replaces the parent's cache setup. Without a connection it does nothing; otherwise it
        /// only empties the connection's cache list.
        /// </summary>
        protected override void InstallCacheCon() { if (Con == null) return; Con.ClearCacheList(); }
        #endregion      

        #region InitConfig
        protected override void InitConfig()
        {
            #region Same as Parent construction; but Version minus 100
            // The reduction happens before base.InitConfig, so the parent and every check below
            // see the reduced number. For example, 157 becomes 57, and the result is assigned back
            // to Version.
            if (Version > 100) Version -= 100;
            base.InitConfig();
            #endregion

            #region Buses
            // All parent bus entries are dropped first, so only the creators below supply buses.
            // Each index gets one creator: the V69 one for 69 and up, the V64 one for 64 to 68,
            // otherwise the V50 one.
            Configs.RemoveAll(x => x is BusBaseConfig);
            for (int i = 0; i < 2; i++)
            {
                if (Version >= 69)
                {
                    CfgCreatorBusSwitchFV69SNMP testCCreator = new CfgCreatorBusSwitchFV69SNMP(i);
                    AddFromCreator(testCCreator);
                }
                else if (Version >= 64)
                {
                    CfgCreatorBusSwitchFV64SNMP testCCreator = new CfgCreatorBusSwitchFV64SNMP(i);
                    AddFromCreator(testCCreator);
                }
                else
                {
                    CfgCreatorBusSwitchEV50SNMP testCCreator = new CfgCreatorBusSwitchEV50SNMP(i);
                    AddFromCreator(testCCreator);
                }
            }
            // Built here, after the bus creators and before the Ethernet entries are replaced.
            _buses = new BusList(Configs);
            // Two bus Ethernet entries (indexes 0 and 1) plus one IO Ethernet entry replace the
            // parent's; Version 54 is the switch point for both.
            Configs.RemoveAll(x => x is EthernetBaseConfig);
            for (int i = 0; i < 2; i++)
            {
                if (Version >= 54)
                {
                    CfgCreatorEthernetSwitchBusV54SNMP testCCreator = new CfgCreatorEthernetSwitchBusV54SNMP(i);
                    AddFromCreator(testCCreator);
                }
                else
                {
                    CfgCreatorEthernetSwitchBusV25SNMP testCCreator = new CfgCreatorEthernetSwitchBusV25SNMP(i);
                    AddFromCreator(testCCreator);
                }
            }
            if (Version >= 54)
            {
                CfgCreatorEthernetSwitchIoV54SNMP testCCreator = new CfgCreatorEthernetSwitchIoV54SNMP();
                AddFromCreator(testCCreator);
            }
            else
            {
                CfgCreatorEthernetSwitchIoV41 testCCreator = new CfgCreatorEthernetSwitchIoV41();
                AddFromCreator(testCCreator);
            }
            #endregion

            #region Mios
            // The general MIOS entry is swapped for the V50 creator only when the parent produced
            // one. SingleOrDefault throws if there are two or more. The third argument says
            // whether any syslog entry exists.
            if (Configs.OfType<MiosGeneralBaseConfig>().Count<MiosGeneralBaseConfig>() > 0)
            {
                Configs.Remove(Configs.OfType<MiosGeneralBaseConfig>().SingleOrDefault<MiosGeneralBaseConfig>());
                CfgCreatorMiosV50 testMios = new CfgCreatorMiosV50(true, false, Configs.OfType<SyslogBaseConfig>().Count<SyslogBaseConfig>() > 0);
                AddFromCreator(testMios);
            }
            #endregion

            #region Supply PRI/SEC
            // The exact type check means subclasses keep the parent's supply status. The new
            // creator is added only when Remove reports that an existing SupplyPriSecStatus was
            // removed.
            if (this.GetType().Equals(typeof(Device2G10SF)))
            {
                if (Configs.Remove(Configs.OfType<SupplyPriSecStatus>().SingleOrDefault<SupplyPriSecStatus>()))
                {
                    CfgCreatorSupplySecPri supplyPriSec = new CfgCreatorSupplySecPri();
                    AddFromCreator(supplyPriSec);
                }
            }
            #endregion

            #region Ring
            // Every ring config, ring status and ring index status is cleared, then rings 0 to 4
            // are added. In the V54 branch the second argument is always true, since Version is at
            // least 54 there.
            Configs.RemoveAll(x => x is RingBaseConfig);
            Configs.RemoveAll(x => x is RingBaseStatus);
            Configs.RemoveAll(x => x is RingBaseIdxStatus);
            for (int i = 0; i < 5; i++)
            {
                if(Version >= 54)
                {
                    CfgCreatorRing10V54 testRing = new CfgCreatorRing10V54(i, (Version >= 52));
                    AddFromCreator(testRing);
                }
                else
                {
                    CfgCreatorRing10 testRing = new CfgCreatorRing10(i, (Version >= 52));
                    AddFromCreator(testRing);
                }                
            }
            // Built after the ring creators so it sees them.
            _rings = new RingList(Configs);
            #endregion

            #region New: Mirroring
            // Mirroring, every VLAN and every static MAC entry are removed for any Version. Below
            // 52 this method adds none of them back.
            Configs.Remove(Configs.OfType<MirroringBaseConfig>().SingleOrDefault<MirroringBaseConfig>());            
            VlanBaseConfig testVLanBase;
            // Removes one entry per pass, and each pass runs a fresh OfType query on the shortened
            // list.
            while((testVLanBase = Configs.OfType<VlanBaseConfig>().FirstOrDefault()) != null)
            {
                Configs.Remove(testVLanBase);
            }
            StaticMacBaseConfig testStaticMacBase;
            while ((testStaticMacBase = Configs.OfType<StaticMacBaseConfig>().FirstOrDefault()) != null)
            {
                Configs.Remove(testStaticMacBase);
            }
            if (Version >= 52)
            {
                // Version 62 and up use the creator without a CPU port, 54 to 61 pass CpuPortIdx,
                // and 52 and 53 use the V01 creator.
                if (Version >= 62)
                {
                    CfgCreatorMirroring10SV02withoutCPU testMirroring = new CfgCreatorMirroring10SV02withoutCPU();
                    AddFromCreator(testMirroring);
                }
                else if (Version >= 54)
                {
                    CfgCreatorMirroring10SV02 testMirroring = new CfgCreatorMirroring10SV02(CpuPortIdx);
                    AddFromCreator(testMirroring);
                }
                else
                {
                    CfgCreatorMirroring10SV01 testMirroring = new CfgCreatorMirroring10SV01();
                    AddFromCreator(testMirroring);
                }
                if (UseCpuVlan)
                {                    
                    // A separate list is built because PortRemap returns a new array on each read.
                    // For this device the list becomes 0 to 9 followed by 63.
                    List<int> portRemapWithCPU = new List<int>();
                    portRemapWithCPU.AddRange(PortRemap);
                    portRemapWithCPU.Add(CpuPortIdx);

                    for (int i = 0; i < TotalVlan; i++)
                    {
                        CfgCreatorVlan107 testVlan = new CfgCreatorVlan107(i, portRemapWithCPU.ToArray());
                        AddFromCreator(testVlan);
                    }
                    // After all TotalVlan (64) VLAN entries exist, each Vlan107Config gets a
                    // membership template that includes the CPU port, attached to its Memberships
                    // property.
                    foreach (Vlan107Config cfg in Configs.OfType<Vlan107Config>())
                    {
                        cfg.SetTemplate(() => cfg.Memberships, GetVlanMultiEnumsWithCpuPort(false));
                    }
                }
                else
                {
                    for (int i = 0; i < TotalVlan; i++)
                    {
                        CfgCreatorVlan107 testVlan = new CfgCreatorVlan107(i, PortRemap);
                        AddFromCreator(testVlan);
                    }
                    foreach (Vlan107Config cfg in Configs.OfType<Vlan107Config>())
                    {
                        // Same as the CPU branch, but the templates leave out the CPU port, in
                        // line with a port list that has no CpuPortIdx.
                        cfg.SetTemplate(() => cfg.Memberships, GetVlanMultiEnums());
                    }
                }
                // Sixteen static MAC entries, indexes 0 to 15, each given the ten-port remap and
                // names.
                for (int i = 0; i < 16; i++)
                {
                    CfgCreatorStaticMac107 testStaticMac = new CfgCreatorStaticMac107(i, PortRemap, PortNames);
                    AddFromCreator(testStaticMac);
                }
            }            
            // Unlike mirroring and VLAN, the dynamic MAC list is replaced for every Version.
            Configs.Remove(Configs.OfType<DynamicMacListStatus>().SingleOrDefault<DynamicMacListStatus>());
            CfgCreatorDynamicMac10S testDynamicMac = new CfgCreatorDynamicMac10S(PortRemap, PortNames);
            AddFromCreator(testDynamicMac);
            #endregion
        }
        /// <summary>
        /// Runs the parent's extensions first, then replaces its single ring trap table with five
        /// per-ring entries labelled RING 1 to RING 5.
        /// </summary>
        protected override void AddExtension()
        {
            base.AddExtension();

            Configs.Remove(Configs.OfType<RingTrapTableConfig>().SingleOrDefault<RingTrapTableConfig>());
            for (int i = 0; i < 5; i++)
            {
                CfgCreatorTrapRing testRingTrap = new CfgCreatorTrapRing(i, string.Format("RING {0}", i + 1));
                AddFromCreator(testRingTrap);
            }
            
            #region Cam
            if (Version >= 55)
            {                
                // From Version 55, every camera table entry is replaced by CamCount cameras, 16
                // text entries and 8 command entries, each labelled from 1. Below 55 the parent's
                // camera entries stay.
                Configs.RemoveAll(x => x is CameraTableBaseConfig);

                for (int i = 0; i < CamCount; i++)
                {
                    CfgCreatorCamV2SNMP testCam = new CfgCreatorCamV2SNMP(i, string.Format("Camera {0}", i + 1));
                    AddFromCreator(testCam);
                }
                for (int i = 0; i < 16; i++)
                {
                    CfgCreatorCamTextSNMP testCamText = new CfgCreatorCamTextSNMP(i, string.Format("Text {0}", i + 1));
                    AddFromCreator(testCamText);
                }
                for (int i = 0; i < 8; i++)
                {
                    CfgCreatorCamUrlModeSNMP testCamUrlMode = new CfgCreatorCamUrlModeSNMP(i, string.Format("Command {0}", i + 1));
                    AddFromCreator(testCamUrlMode);
                }
            }
            #endregion
        }        
        #endregion
        #endregion

        #region Specific
        /// <summary>
        /// Indexes 0 to 9 get a creator picked by the Version thresholds 64, 57, 54 and 52; any
        /// other index returns null.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort ccreator = null;
            if ((idx >= 0) && (idx <= 9))
            {
                if (Version >= 64)
                {
                    ccreator = new CfgCreatorPort10SV64(idx, PortRemap);
                }
                else if (Version >= 57)
                {
                    ccreator = new CfgCreatorPort10SV57(idx, PortRemap);
                }
                else if (Version >= 54)
                {
                    ccreator = new CfgCreatorPort10SV54(idx, PortRemap);
                }
                else if (Version >= 52)
                {
                    ccreator = new CfgCreatorPort10SV52(idx, PortRemap);
                }
                else
                {
                    ccreator = new CfgCreatorPort10S(idx, PortRemap);
                }                
            }
            return ccreator;
        }
        protected override string[] PortNames
        {
            // A new array on every read, where index n is named G(n+1).
            get { return new string[] { "G1", "G2", "G3", "G4", "G5", "G6", "G7", "G8", "G9", "G10" }; }
        }
        protected override int[] PortRemap
        {
            // Identity mapping: port index n uses remap position n, so G10 maps to 9.
            get { return new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }; }
        }
        #region Http Ring
        /// <summary>
        /// Rings are offered on all ten port names.
        /// </summary>
        public override IxnerenRing[] PortsForRing { get { return PopulateRings(PortNames); } }
        #endregion

        #region BusList
        BusList _buses;
        /// <summary>
        /// Null until InitConfig has run.
        /// </summary>
        public BusList Buses { get { return _buses; } }
        #endregion

        #region Vlan
        #region Total, Cpu
        protected override int TotalVlan { get { return 64; } }
        /// <summary>
        /// Passed to the V54 mirroring creator, and appended to the VLAN port list when UseCpuVlan
        /// is true.
        /// </summary>
        protected override int CpuPortIdx { get { return 63; } }
        #endregion
        protected override string GetRemapName(int idx)
        {
            // Indexes below TotalRemapDev get fixed names; for example, 2 gives PORT10 and 4 gives
            // RINGOK. Any such index from 8 upward falls to the default, so 8 gives IN9.
            if (idx < TotalRemapDev)
            {
                switch (idx)
                {
                    case 0:
                        return string.Format("IN{0}", 1);
                    case 1:
                        return string.Format("IN{0}", 2);
                    case 2:
                        return string.Format("PORT{0}", 10);
                    case 3:
                        return string.Format("PORT{0}", 11);
                    case 4:
                        return "RINGOK";
                    case 5:
                        return "TAMPBACK";
                    case 6:
                        return "TAMPER";
                    case 7:
                        return "ACTIVE";
                    default:
                        return string.Format("IN{0}", idx + 1);
                }
            }
            // Indexes past the device's own set repeat in blocks of eight. TotalRemapDev + 14
            // reduces to 6 and gives TAMPER, while TotalRemapDev + 3 gives IN4.
            idx -= TotalRemapDev;
            idx = idx %= 8;
            switch (idx)
            {
                case 6:
                    return "TAMPER";
                case 7:
                    return "ACTIVE";
                default:
                    return string.Format("IN{0}", idx + 1);
            }
        }
        #endregion
        #endregion
    }
}
