/*
 * Models one switch device whose configuration list is assembled according to its firmware
 * Version. InitConfig first runs the base setup, then adds or replaces config entries through
 * AddFromCreator. Each branch picks the creator variant for the highest Version threshold the
 * device meets. The IP-watch list is built from Configs before AddExtension runs, because
 * AddExtension reads IpWatch.Count. AddExtension is reached only for Version 40 and above and adds
 * SNMP traps, digital I/O, camera and event entries. Fixed overrides set the counts it loops over:
 * five ports, two outputs, eight IP watchdogs, one bus and no PoE ports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Serilog;
using IXNEREN.Simuland4;

namespace IXNEREN.Simuland4.Devices
{
    public class Device2G230E : DeviceIxnerenSwitchERing, IIpWatchList, IRstpPortList
    {
        public Device2G230E() : base() { }

        public Device2G230E(int v) : base(v) { }

        public Device2G230E(int v, string con) : base(v, con) { }

        public Device2G230E(int v, Connection con) : base(v, con) { }

        private IpWatchList _ipWatch;
        protected TopologyRstpPortListConfig _rstpPorts;
        /// <summary>
        /// Number of camera entries AddExtension creates. AddExtension lowers it from 16 to 8 for
        /// Version 48 and above before the camera loop reads it.
        /// </summary>
        public byte CamCount = 16;

        protected override bool EnabledMirror
        {
            get
            {
                if (Version >= 50) return true;
                return false;
            }
        }

        protected override bool EnabledInitialPriority
        {
            get
            {
                if (Version >= 64) return true;
                return false;
            }
        }

        protected override bool NewRemap
        {
            get
            {
                if (Version >= 40) return true;
                return false;
            }
        }

        /// <summary>
        /// Builds the configuration list in a fixed order, gating each group on Version. Later
        /// steps depend on earlier ones: AddExtension needs _ipWatch, and the MIOS syslog flag
        /// depends on which configs already exist.
        /// </summary>
        protected override void InitConfig()
        {
            base.InitConfig();
            // The exact-type check skips subclasses, so they keep the base supply entry. The
            // replacement creator is added only when Remove reports that a SupplyPriSecStatus
            // entry was actually removed. SingleOrDefault throws if there is more than one.
            if (GetType().Equals(typeof(Device2G230E)))
                if (Configs.Remove(Configs.OfType<SupplyPriSecStatus>().SingleOrDefault()))
                {
                    CfgCreatorSupplySecPri creator = new CfgCreatorSupplySecPri();
                    AddFromCreator(creator);
                }
            // Exactly one bus creator is added, from the highest matching threshold. For example,
            // Version 45 fails the 50 check, passes 41 and gets CfgCreatorBusSwitchEV41.
            if (Version >= 50)
            {
                CfgCreatorBusSwitchEV50 creatorBus = new CfgCreatorBusSwitchEV50();
                AddFromCreator(creatorBus);
            }
            else if (Version >= 41)
            {
                CfgCreatorBusSwitchEV41 creatorBus = new CfgCreatorBusSwitchEV41();
                AddFromCreator(creatorBus);
            }
            else if (Version >= 22)
            {
                CfgCreatorBusSwitchEV22 creatorBus = new CfgCreatorBusSwitchEV22();
                AddFromCreator(creatorBus);
            }
            else
            {
                CfgCreatorBusSwitchEV20 creatorBus = new CfgCreatorBusSwitchEV20();
                AddFromCreator(creatorBus);
            }
            // Output remap entries exist only below Version 40, where NewRemap is false.
            if (Version < 40)
            {
                CfgCreatorOutputRemapSwitch creator1 = new CfgCreatorOutputRemapSwitch();
                AddFromCreator(creator1);
            }
            if (Version >= 48)
            {
                // One IP-watch entry is created per watchdog, eight here. With TotalPoEPorts at 0
                // in this class, port stays empty and the PoE flag is false for every index.
                // Version 60 selects the V055 creator.
                for (int i = 0; i < TotalIpWatchdogs; i++)
                {
                    string port = "";
                    if (i < TotalPoEPorts)
                        port = PortNames[i];
                    if (Version >= 65)
                    {
                        CfgCreatorIpWatchSwitchV065 creatorIpWatch = new CfgCreatorIpWatchSwitchV065(i, i < TotalPoEPorts, HasUsemiPoe, port);
                        AddFromCreator(creatorIpWatch);
                    }
                    else if (Version >= 63)
                    {
                        CfgCreatorIpWatchSwitchV063 creatorIpWatch = new CfgCreatorIpWatchSwitchV063(i, i < TotalPoEPorts, port);
                        AddFromCreator(creatorIpWatch);
                    }
                    else if (Version >= 55)
                    {
                        CfgCreatorIpWatchSwitchV055 creatorIpWatch = new CfgCreatorIpWatchSwitchV055(i, i < TotalPoEPorts, port);
                        AddFromCreator(creatorIpWatch);
                    }
                    else
                    {
                        CfgCreatorIpWatchSwitch creatorIpWatch = new CfgCreatorIpWatchSwitch(i, i < TotalPoEPorts, port);
                        AddFromCreator(creatorIpWatch);
                    }
                }
                // The list is built from Configs after the watch entries were added. For Version
                // below 48 _ipWatch stays null, so IpWatch returns null.
                _ipWatch = new IpWatchList(Configs);
                for (int i = 0; i < IpWatch.Count; i++)
                {
                    var m = IpWatch[i];
                }
            }
            // IGMP is added only for the exact Device2G230E type, not for derived device classes.
            if (Version >= 44)
            {
                if (GetType().Equals(typeof(Device2G230E)))
                {
                    CfgCreatorIgmp creatorIgmp = new CfgCreatorIgmp();
                    AddFromCreator(creatorIgmp);
                }
            }
            if (Version >= 40)
            {
                CfgCreatorSnmp creatorSnmp = new CfgCreatorSnmp();
                AddFromCreator(creatorSnmp);
            }
            // For Version 50 the V49 SNTP creator is used, and below 28 no SNTP entry is added at
            // all.
            if (Version >= 51)
            {
                CfgCreatorSntpV51 creatorSntp = new CfgCreatorSntpV51();
                AddFromCreator(creatorSntp);
            }
            else if (Version >= 50)
            {
                CfgCreatorSntpV49 creatorSntp = new CfgCreatorSntpV49();
                AddFromCreator(creatorSntp);
            }
            else if (Version >= 28)
            {
                CfgCreatorSntpV28 creatorSntp = new CfgCreatorSntpV28();
                AddFromCreator(creatorSntp);
            }
            // SMTP follows the same pattern: at most one creator, none below Version 28.
            if (Version >= 50)
            {
                CfgCreatorSmtpV12 creatorSmtp = new CfgCreatorSmtpV12(5);
                AddFromCreator(creatorSmtp);
            }
            else if (Version >= 28)
            {
                CfgCreatorSmtpV28 creatorSmtp = new CfgCreatorSmtpV28();
                AddFromCreator(creatorSmtp);
            }
            // Single throws unless exactly one EthernetBaseConfig and exactly one BusBaseConfig
            // are present at this point.
            if (Version > 90)
            {
                Configs.Remove(Configs.OfType<EthernetBaseConfig>().Single());
                Configs.Remove(Configs.OfType<BusBaseConfig>().Single());
            }
            if (Version >= 44)
            {
                CfgCreatorDnsIxneren creatorDns = new CfgCreatorDnsIxneren();
                AddFromCreator(creatorDns);
            }
            // Every existing Ethernet config is removed before the switch-specific ones are added.
            // ToArray snapshots the matches so removal does not change the sequence being
            // enumerated.
            if (Version >= 40)
            {
                foreach (var item in Configs.OfType<EthernetBaseConfig>().ToArray())
                {
                    Configs.Remove(item);
                }
                // From Version 54 the bus and IO Ethernet configs come from two separate creators.
                // Below that a single combined creator adds them.
                if (Version >= 54)
                {
                    CfgCreatorEthernetSwitchBusV54SNMP creatorEthernet = new CfgCreatorEthernetSwitchBusV54SNMP(0);
                    AddFromCreator(creatorEthernet);
                    CfgCreatorEthernetSwitchIoV54SNMP creatorEthernet2 = new CfgCreatorEthernetSwitchIoV54SNMP();
                    AddFromCreator(creatorEthernet2);
                }
                else
                {
                    CfgCreatorEthernetSwitchBusIoV41 creatorEthernet = new CfgCreatorEthernetSwitchBusIoV41();
                    AddFromCreator(creatorEthernet);
                }
                AddExtension();
            }
            // MIOS entries are added only for Versions 50 through 68 inclusive. SyslogUsed
            // reflects whether a SyslogBaseConfig was already added by this point.
            if (Version >= 50 && Version <= 68)
            {
                int TotalE;
                CfgCreatorMiosV50 creatorMIOS = new CfgCreatorMiosV50(Bus1Used: true, Bus2Used: false, SyslogUsed: Configs.OfType<SyslogBaseConfig>().Count() > 0);
                AddFromCreator(creatorMIOS);
                CfgCreatorMiosDevices creatorMIOSDev = new CfgCreatorMiosDevices();
                AddFromCreator(creatorMIOSDev);
                for (int i = 0; i < 32; i++)
                {
                    CfgCreatorMiosEvent creatorMIOSEvent = new CfgCreatorMiosEvent(i, string.Format("Slot {0}", i + 1));
                    AddFromCreator(creatorMIOSEvent);
                }
                // There are always 32 event slots. Action slots grow to 64 from Version 59, so
                // Version 60 gets actions named Slot 1 to Slot 64.
                TotalE = 32;
                if (Version >= 59)
                    TotalE = 64;
                for (int i = 0; i < TotalE; i++)
                {
                    CfgCreatorMiosAction creatorMIOSAction = new CfgCreatorMiosAction(i, string.Format("Slot {0}", i + 1));
                    AddFromCreator(creatorMIOSAction);
                }
            }
            if (Version >= 50)
            {
                // The IP config is replaced only when the base setup supplied one. Otherwise no
                // IpIxneren creator is added.
                if (Configs.OfType<IpIxnerenConfig>().Count() > 0)
                {
                    Configs.Remove(Configs.OfType<IpIxnerenConfig>().SingleOrDefault());
                    if (Version >= 55)
                    {
                        CfgCreatorIpIxnerenV55 creatorIpIxneren = new CfgCreatorIpIxnerenV55();
                        AddFromCreator(creatorIpIxneren);
                    }
                    else
                    {
                        CfgCreatorIpIxnerenV50 creatorIpIxneren = new CfgCreatorIpIxnerenV50();
                        AddFromCreator(creatorIpIxneren);
                    }
                }
                // Five RA IP slots are added, named Slot 1 to Slot 5, whether or not the IP config
                // was replaced.
                for (int i = 0; i < 5; i++)
                {
                    CfgCreatorRAIpV01 creatorRAIp = new CfgCreatorRAIpV01(i, string.Format("Slot {0}", i + 1));
                    AddFromCreator(creatorRAIp);
                }
            }
        }
        /// <summary>
        /// Adds the extension configs: traps, digital inputs and outputs, remap rows, cameras, URL
        /// commands and TCP events. InitConfig calls it only for Version 40 and above, after the
        /// IP-watch list has been built.
        /// </summary>
        protected virtual void AddExtension()
        {
            if (Version >= 48)
                CamCount = 8;

            for (int i = 0; i < 5; i++)
            {
                CfgCreatorTrapDst creatorTrapDst = new CfgCreatorTrapDst(i, string.Format("Line {0}", (i + 1)));
                AddFromCreator(creatorTrapDst);
            }
            // The input loops run TotalInputsDev - 1 times with zero-based indices. When
            // TotalInputsDev is 0 or 1, no input entries are added.
            for (int i = 0; i < TotalInputsDev - 1; i++)
            {
                if (Version >= 73)
                {
                    CfgCreatorDiginSNMP creatorDigin = new CfgCreatorDiginSNMP(i, GetInputName(i));
                    AddFromCreator(creatorDigin);
                }
                else
                {
                    CfgCreatorDigin creatorDigin = new CfgCreatorDigin(i, GetInputName(i));
                    AddFromCreator(creatorDigin);
                }
            }
            // Both branches create the same CfgCreatorEzs, named ALARM1 onward.
            for (int i = 0; i < TotalInputsDev - 1; i++)
            {
                if (Version >= 73)
                {
                    CfgCreatorEzs creatorEzs = new CfgCreatorEzs(i, string.Format("ALARM{0}", (i + 1)));
                    AddFromCreator(creatorEzs);
                }
                else
                {
                    CfgCreatorEzs creatorEzs = new CfgCreatorEzs(i, string.Format("ALARM{0}", (i + 1)));
                    AddFromCreator(creatorEzs);
                }
            }
            for (int i = 0; i < TotalInputsDev - 1; i++)
            {
                if (Version >= 48)
                {
                    CfgCreatorTrapEzsinAll creatorTrapEzs = new CfgCreatorTrapEzsinAll(i, string.Format("ALARM{0}", (i + 1)));
                    AddFromCreator(creatorTrapEzs);
                }
                else
                {
                    CfgCreatorTrapEzsin creatorTrapEzs = new CfgCreatorTrapEzsin(i, string.Format("ALARM{0}", (i + 1)));
                    AddFromCreator(creatorTrapEzs);
                }
            }
            // All outputs are covered here, two for this device, unlike the input loops above.
            for (int i = 0; i < TotalOutputsDev; i++)
            {
                if (Version >= 73)
                {
                    CfgCreatorDigoutSNMP creatorDigOut = new CfgCreatorDigoutSNMP(i, GetOutputName(i));
                    AddFromCreator(creatorDigOut);
                }
                else
                {
                    CfgCreatorDigout creatorDigOut = new CfgCreatorDigout(i, GetOutputName(i));
                    AddFromCreator(creatorDigOut);
                }
            }
            for (int i = 0; i < TotalInputsDev - 1; i++)
            {
                CfgCreatorTrapDigin creatorTrapDigin = new CfgCreatorTrapDigin(i, GetInputName(i));
                AddFromCreator(creatorTrapDigin);
            }
            // idx counts only ports whose PortRemap entry is not 99, so trap indices stay
            // contiguous when ports are skipped. Here PortRemap is 1 to 5, so idx equals i and P1
            // to P5 get indices 0 to 4.
            int idx = 0;
            for (int i = 0; i < TotalPorts; i++)
            {
                if (PortRemap[i] != 99)
                {
                    if (Version >= 50)
                    {
                        CfgCreatorTrapPortV50 creatorTrapPort = new CfgCreatorTrapPortV50(idx, string.Format("{0}", (PortNames[i])));
                        AddFromCreator(creatorTrapPort);
                    }
                    else
                    {
                        CfgCreatorTrapPort creatorTrapPort = new CfgCreatorTrapPort(idx, string.Format("{0}", (PortNames[i])));
                        AddFromCreator(creatorTrapPort);
                    }
                    // OAM EFM and 802.1X traps are added per port only when the base class enables
                    // them. They share the same idx as the port trap.
                    if (EnabledOamEfm)
                    {
                        CfgCreatorTrapOamEfm creatorTrapPort = new CfgCreatorTrapOamEfm(idx, string.Format("{0}", (PortNames[i])));
                        AddFromCreator(creatorTrapPort);
                    }
                    if (HasDot1x)
                    {
                        if (Version >= 63)
                        {
                            CfgCreatorTrapPortAuthV63 creatorTrapPort = new CfgCreatorTrapPortAuthV63(idx, string.Format("{0}", (PortNames[i])));
                            AddFromCreator(creatorTrapPort);
                        }
                        else
                        {
                            CfgCreatorTrapPortAuth creatorTrapPort = new CfgCreatorTrapPortAuth(idx, string.Format("{0}", (PortNames[i])));
                            AddFromCreator(creatorTrapPort);
                        }
                    }
                    // PoE traps need both Version 62 and a PoE port index. With TotalPoEPorts at 0
                    // none are created for this class.
                    if (Version >= 62 && i < TotalPoEPorts)
                    {
                        CfgCreatorTrapPortPoE creatorTrapPort = new CfgCreatorTrapPortPoE(idx, string.Format("{0}", (PortNames[i])));
                        AddFromCreator(creatorTrapPort);
                    }
                    idx++;
                }
            }
            for (int i = 0; i < 1; i++)
            {
                // One ring trap is created. The format string has no placeholder, so its name is
                // RING.
                CfgCreatorTrapRing creatorTrapRing = new CfgCreatorTrapRing(i, string.Format("RING", (i + 1)));
                AddFromCreator(creatorTrapRing);
            }
            if (Version >= 48)
            {
                // IpWatch is non-null here because InitConfig builds it for Version 48 and above
                // before calling AddExtension. One trap is created per watched entry.
                for (int i = 0; i < IpWatch.Count; i++)
                {
                    CfgCreatorTrapIpWatch creatorTrapIpWatch = new CfgCreatorTrapIpWatch(i, string.Format("IP Watchdog {0}", (i + 1)));
                    AddFromCreator(creatorTrapIpWatch);
                }
            }
            // From Version 68 the board trap creator receives the chip temperature and
            // three-channel voltage flags.
            if (Version >= 68)
            {
                CfgCreatorTrapBoardSNMP creatorTrapBoard = new CfgCreatorTrapBoardSNMP(HasChipTemperature, Has3ChannelVoltage);
                AddFromCreator(creatorTrapBoard);
            }
            else if (Version >= 50)
            {
                CfgCreatorTrapBoardV50 creatorTrapBoard = new CfgCreatorTrapBoardV50();
                AddFromCreator(creatorTrapBoard);
            }
            else
            {
                CfgCreatorTrapBoard creatorTrapBoard = new CfgCreatorTrapBoard();
                AddFromCreator(creatorTrapBoard);
            }
            if (Version >= 50)
            {
                // One bus trap per bus, which with TotalBuses at 1 is BUS 1.
                for (int i = 0; i < TotalBuses; i++)
                {
                    CfgCreatorTrapBus creatorTrapBus = new CfgCreatorTrapBus(i, string.Format("BUS {0}", (i + 1)));
                    AddFromCreator(creatorTrapBus);
                }
            }
            for (int i = 0; i < 64; i++)
            {
                CfgCreatorRemap2 creatorRemap = new CfgCreatorRemap2(i, string.Format("Row {0}", (i + 1)));
                AddFromCreator(creatorRemap);
            }
            // Reads CamCount after the Version 48 adjustment above, giving 8 or 16 cameras.
            for (int i = 0; i < CamCount; i++)
            {
                CfgCreatorCam creatorCam = new CfgCreatorCam(i, string.Format("Camera {0}", (i + 1)));
                AddFromCreator(creatorCam);
            }
            for (int i = 0; i < 16; i++)
            {
                CfgCreatorCamText creatorCamText = new CfgCreatorCamText(i, string.Format("Text {0}", (i + 1)));
                AddFromCreator(creatorCamText);
            }
            for (int i = 0; i < 8; i++)
            {
                if (Version >= 54)
                {
                    CfgCreatorCamUrlMode creatorCamUrl = new CfgCreatorCamUrlMode(i, string.Format("Command {0}", (i + 1)));
                    AddFromCreator(creatorCamUrl);
                }
                else
                {
                    CfgCreatorCamUrl creatorCamUrl = new CfgCreatorCamUrl(i, string.Format("Command {0}", (i + 1)));
                    AddFromCreator(creatorCamUrl);
                }
            }
            // TCP connection event patterns exist only from Version 50, eight of them, using the
            // V02 creator from Version 57.
            if (Version >= 57)
            {
                for (int i = 0; i < 8; i++)
                {
                    CfgCreatorTcpConnEventsV02 creatorTcpConnEvent = new CfgCreatorTcpConnEventsV02(i, "Global", string.Format("Pattern {0}", (i + 1)));
                    AddFromCreator(creatorTcpConnEvent);
                }
            }
            else if (Version >= 50)
            {
                for (int i = 0; i < 8; i++)
                {
                    CfgCreatorTcpConnEventsV01 creatorTcpConnEvent = new CfgCreatorTcpConnEventsV01(i, "Global", string.Format("Pattern {0}", (i + 1)));
                    AddFromCreator(creatorTcpConnEvent);
                }
            }
            if (Version >= 62)
            {
                CfgCreatorTrapSnmpSet creatorSnmpTrapSet = new CfgCreatorTrapSnmpSet();
                AddFromCreator(creatorSnmpTrapSet);
            }
            // At most one live-check trap is added, none below Version 63.
            if (Version >= 64)
            {
                CfgCreatorTrapLiveCheckV64 creatorTrapLiveCheck = new CfgCreatorTrapLiveCheckV64();
                AddFromCreator(creatorTrapLiveCheck);
            }
            else if (Version >= 63)
            {
                CfgCreatorTrapLiveCheck creatorTrapLiveCheck = new CfgCreatorTrapLiveCheck();
                AddFromCreator(creatorTrapLiveCheck);
            }
        }

        /// <summary>
        /// Creates one topology entry per PortAtuBaseConfig, using its position and PortName. The
        /// OfType query is deferred, so Count and ElementAt enumerate Configs again on each
        /// iteration.
        /// </summary>
        protected void AddRstpPorts()
        {
            var lsp = Configs.OfType<PortAtuBaseConfig>();
            for (int i = 0; i < lsp.Count(); i++)
            {
                CfgCreatorTopology rstp = new CfgCreatorTopology(i, lsp.ElementAt(i).PortName);
                AddFromCreator(rstp);
            }
        }
        protected override int TotalOutputsDev
        {
            get
            {
                return 2;
            }
        }
        public override int TotalPorts
        {
            get
            {
                return 5;
            }
        }

        public override int TotalIpWatchdogs
        {
            get
            {
                return 8;
            }
        }

        public override int TotalBuses
        {
            get
            {
                return 1;
            }
        }

        protected override bool UseCpuVlan
        {
            get
            {
                if (Version >= 55) return true;
                return false;
            }
        }

        /// <summary>
        /// Static MAC entries are available only from Version 52.
        /// </summary>
        protected override int TotalStaticMac
        {
            get
            {
                if (Version >= 52)
                    return 8;
                return 0;
            }
        }

        public override int TotalPoEPorts
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Selects the port config creator by port index and Version. Indices 0 to 2 use the 6165
        /// family and 3 to 4 the 6097 family. Any other index returns null. For example, Version 56
        /// gives v055 for index 1 and T6097v054 for index 3.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort portCfg = null;
            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                    if (Version >= 58)
                        portCfg = new CfgCreatorPort1000T6165v058(idx, PortRemap, true, false);
                    else if (Version >= 57)
                        portCfg = new CfgCreatorPort1000T6165v057(idx, PortRemap, true, false);
                    else if (Version >= 54)
                        portCfg = new CfgCreatorPort1000T6165v055(idx, PortRemap);
                    else if (Version >= 50)
                        portCfg = new CfgCreatorPort1000T6165v050(idx, PortRemap, true);
                    else
                        portCfg = new CfgCreatorPort1000T6165(idx, PortRemap, Version >= 45);
                    break;
                case 3:
                case 4:
                    if (Version >= 57)
                        portCfg = new CfgCreatorPort1000X6097v057(idx, PortRemap, false);
                    else if (Version >= 54)
                        portCfg = new CfgCreatorPort1000T6097v054(idx, PortRemap);
                    else if (Version >= 50)
                        portCfg = new CfgCreatorPort1000X6097v050(idx, PortRemap);
                    else
                        portCfg = new CfgCreatorPort1000X6097(idx, PortRemap);
                    break;
            }

            return portCfg;
        }

        /// <summary>
        /// A new array is returned on each access, ordered to match TotalPorts and PortRemap by
        /// index.
        /// </summary>
        protected override string[] PortNames
        {
            get
            {
                return new string[] { "P1", "P2", "P3", "P4", "P5" };
            }
        }
        /// <summary>
        /// None of these entries is 99, so AddExtension creates port traps for all five ports.
        /// </summary>
        protected override int[] PortRemap
        {
            get
            {
                return new int[] { 1, 2, 3, 4, 5 };
            }
        }

        public override Share.IxnerenRing[] PortsForRing
        {
            get
            {
                // The ring uses the last two ports, P4 and P5, which are indices 3 and 4 and get
                // the 6097 creators.
                return PopulateRings(new string[] { "P4", "P5" });
            }
        }

        public IpWatchList IpWatch
        {
            get => _ipWatch;
        }
        public TopologyRstpPortListConfig RstpPorts
        {
            get => _rstpPorts;
        }
    }
}
