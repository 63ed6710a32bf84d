/*
 * Builds the configuration set for a family of switch devices. InitConfig calls a fixed sequence
 * of section builders. Each builder chooses creator objects from Version and the device's
 * capability properties and hands each one to AddFromCreator. Many sections loop over ports,
 * inputs, buses or fixed counts and make one creator per index. Some views are then built over
 * Configs: the RSTP port list right after the topology creators, the IP watchdog list inside
 * AddExtensions, and the ring list lazily on first read. The query properties at the end read ring
 * and topology configs back from Configs and derive a TopologyMode value.
 */
using IXNEREN.Share;
using System;
using System.Diagnostics;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Abstract: subclasses must supply RingsCount and can override the virtual section builders
    /// and the input and output counts to change what gets created.
    /// </summary>
    public abstract class DeviceIxnerenSwitchG : DeviceIxnerenSwitch, IRingConfig, IRstpPortList, IRingList
    {
        /// <summary>
        /// Assigned only in the Version &gt;= 999 branch of AddExtensions, so IpWatch stays null
        /// for lower versions.
        /// </summary>
        private IpWatchList _ipWatch;
        /// <summary>
        /// Assigned by AddRstpPorts, so RstpPorts is null until the topology section has been
        /// built.
        /// </summary>
        private TopologyRstpPortListConfig _rstpPorts;
        /// <summary>
        /// Filled on the first read of Rings and reused on later reads.
        /// </summary>
        private RingList _rings;

        /// <summary>
        /// Drives the topology and trap sections. With 0, the mode creator gets false and AddRing
        /// adds nothing. With 1, one single-ring creator is added. With more than 1, one indexed
        /// ring creator is added per ring and the ring traps are numbered.
        /// </summary>
        public abstract int RingsCount { get; }


        public DeviceIxnerenSwitchG() { }
        public DeviceIxnerenSwitchG(int v) : base(v) { }
        public DeviceIxnerenSwitchG(int v, Connection c) : base(v, c) { }
        public DeviceIxnerenSwitchG(int v, string con) : base(v, con) { }

        /// <summary>
        /// The sections run in this order, which fixes the order in which creators reach
        /// AddFromCreator. AddTopology runs before AddLacp and AddDynamicMac, and the views built
        /// inside AddTopology and AddExtensions see only what has been added up to that point.
        /// </summary>
        protected override void InitConfig()
        {
            AddBasic();
            AddSecurity();
            AddIp();
            AddPorts(); //Ports common configuration
            AddVlanWithCPUport(); //Uses VLAn configuration with CPU port configuration
            AddMirror();
            AddDns();
            AddSnmp();
            AddSnmpTraps();
            AddTopology();
            AddLacp();
            AddExtensions();
            AddServices();
            AddIgmp();
            AddSupply();
            AddTemperature();
            AddDynamicMac();
        }

        /// <summary>
        /// Each of the first five calls checks its own minimum version. The block below adds
        /// further per-index entries only for very high versions.
        /// </summary>
        protected virtual void AddExtensions()
        {
            AddSntp();
            AddInputs();
            AddEzs();
            AddBuses();
            AddModbus();

            if (Version >= 999)
            {
                for (int i = 0; i < TotalInputsDev; i++)
                {
                    var creator = new CfgCreatorEzs(i, "");
                    AddFromCreator(creator);
                }

                for (int i = 0; i < TotalOutputsDev; i++)
                {
                    var creator = new CfgCreatorDigoutRev01(i);
                    AddFromCreator(creator);
                }

                // For example, with TotalIpWatchdogs 8 and TotalPoEPorts 4, watchdogs 0–3 get the
                // second argument true and the names PortNames[0..3]. Watchdogs 4–7 get false and
                // an empty name.
                for (int i = 0; i < TotalIpWatchdogs; i++)
                {
                    string name = ""; //remaining watchdogs don't have port relation
                    if (i < TotalPoEPorts)
                    {
                        name = PortNames[i];
                    }
                    var creator = new CfgCreatorIpWatchSwitchV065(i, i < TotalPoEPorts, HasUsemiPoe, name);
                    AddFromCreator(creator);
                }

                // Built from Configs only after every watchdog creator above has been added. The
                // loop then reads each entry once through the indexer and discards the value.
                _ipWatch = new IpWatchList(Configs);
                for (int i = 0; i < IpWatch.Count; i++)
                {
                    _ = IpWatch[i];
                }

                // Eight global entries named "Pattern 1" to "Pattern 8".
                for (int i = 0; i < 8; i++)
                {
                    var c = new CfgCreatorTcpConnEventsV02(i, "Global", $"Pattern {i + 1}");
                    AddFromCreator(c);
                }

                // 64 entries named "Row 1" to "Row 64".
                for (int i = 0; i < 64; i++)
                {
                    var c = new CfgCreatorRemap2(i, $"Row {i + 1}");
                    AddFromCreator(c);
                }

            }
        }

        /// <summary>
        /// Below version 2 nothing is added except syslog from version 3. From version 2 this adds
        /// terminal settings, one accounting, one authorization, two authentication, four user, two
        /// CLI terminal and two TACACS+ entries.
        /// </summary>
        protected virtual void AddServices()
        {

            if (Version >= 2)
            {
                CfgCreatorSettingsTerminalV02 creator = new CfgCreatorSettingsTerminalV02();
                AddFromCreator(creator);

                for (int i = 0; i < 1; i++)
                {
                    CfgCreatorAccountingsV02 c = new CfgCreatorAccountingsV02(i);
                    AddFromCreator(c);
                }

                for (int i = 0; i < 1; i++)
                {
                    CfgCreatorAuthorizationsV02 c = new CfgCreatorAuthorizationsV02(i);
                    AddFromCreator(c);
                }

                for (int i = 0; i < 2; i++)
                {
                    CfgCreatorAuthenticationsV02 c = new CfgCreatorAuthenticationsV02(i);
                    AddFromCreator(c);
                }

                for (int i = 0; i < 4; i++)
                {
                    CfgCreatorUsersV02 c = new CfgCreatorUsersV02(i);
                    AddFromCreator(c);
                }

                for (int i = 0; i < 2; i++)
                {
                    // Version 8 and above uses the V03 CLI terminal creator. Versions 2–7 use V02.
                    if (Version >= 8)
                    {
                        CfgCreatorCliTerminalV03 c = new CfgCreatorCliTerminalV03(i);
                        AddFromCreator(c);
                    }
                    else
                    {
                        CfgCreatorCliTerminalV02 c = new CfgCreatorCliTerminalV02(i);
                        AddFromCreator(c);
                    }
                }

                for (int i = 0; i < 2; i++)
                {
                    // Inside the version-2 block, only version 2 itself falls through to the V02
                    // creator.
                    if (Version >= 3)
                    {
                        CfgCreatorTacacsPlusV03 c = new CfgCreatorTacacsPlusV03(i);
                        AddFromCreator(c);
                    }
                    else
                    {
                        CfgCreatorTacacsPlusV02 c = new CfgCreatorTacacsPlusV02(i);
                        AddFromCreator(c);
                    }
                }
            }

            // Separate from the block above, but every version that reaches it has also passed the
            // version-2 check.
            if (Version >= 3)
            {
                for (int i = 0; i < 2; i++)
                {
                    CfgCreatorSyslogGV03 c = new CfgCreatorSyslogGV03(i);
                    AddFromCreator(c);
                }
            }


        }

        /// <summary>
        /// Version 7 and above gets the GV07 creator, lower versions the V69 one. Both receive
        /// whether any PoE port exists and HasUsemiPoe.
        /// </summary>
        protected virtual void AddBasic()
        {
            if (Version >= 7)
            {
                var creator = new CfgCreatorBasicIxnerenGV07(TotalPoEPorts > 0, HasUsemiPoe);
                AddFromCreator(creator);
            }
            else
            {
                var creator = new CfgCreatorBasicIxnerenV69(TotalPoEPorts > 0, HasUsemiPoe);
                AddFromCreator(creator);
            }
        }

        protected void AddSecurity()
        {
            var creator = new CfgCreatorSecurityIxneren();
            AddFromCreator(creator);
        }

        protected virtual void AddIp()
        {
            // Only exactly version 71 uses the V55 creator. Every other version, higher or lower,
            // uses V1.
            if (Version == 71)
            {
                var creator = new CfgCreatorIpIxnerenV55();
                AddFromCreator(creator);
            }
            else
            {
                var creator = new CfgCreatorIpIxnerenV1();
                AddFromCreator(creator);

            }
        }

        /// <summary>
        /// Adds five entries named "Slot 1" to "Slot 5".
        /// </summary>
        protected void AddRAIp()
        {
            for (int i = 0; i < 5; i++)
            {
                CfgCreatorRAIpV01 c = new CfgCreatorRAIpV01(i, $"Slot {i + 1}");
                AddFromCreator(c);
            }
        }


        /// <summary>
        /// 64 VLANs for this device family.
        /// </summary>
        protected override int TotalVlan => 64;
        protected virtual void AddMirror()
        {
            var creator = new CfgCreatorMirroringUniV01();
            AddFromCreator(creator);
        }

        /// <summary>
        /// GV05 from version 5, GV04 for version 4 only, and no DNS creator below version 4.
        /// </summary>
        protected void AddDns()
        {
            if (Version >= 5)
            {
                var creator = new CfgCreatorDnsIxnerenGV05();
                AddFromCreator(creator);
            }
            else if (Version >= 4)
            {
                var creator = new CfgCreatorDnsIxnerenGV04();
                AddFromCreator(creator);
            }
        }

        protected void AddSnmp()
        {
            var creator = new CfgCreatorSnmp();
            AddFromCreator(creator);
        }

        /// <summary>
        /// Traps exist only from version 6. The order is: five destination lines, one digital-input
        /// trap per input, EZS input traps from version 9, per-port traps, ring traps, then one
        /// board, one SNMP-set and one live-check trap.
        /// </summary>
        protected virtual void AddSnmpTraps()
        {
            if (Version >= 6)
            {
                CfgCreatorTrapDstSNMP creator;
                for (int i = 0; i < 5; i++)
                {
                    creator = new CfgCreatorTrapDstSNMP(i, $"Line {i + 1}");
                    AddFromCreator(creator);
                }

                CfgCreatorTrapDiginSNMP digCreator;
                for (int i = 0; i < TotalInputsDev; i++)
                {
                    digCreator = new CfgCreatorTrapDiginSNMP(i);
                    AddFromCreator(digCreator);
                }

                CfgCreatorTrapEzsinAllSNMP ezsCreator;
                if (Version >= 9)
                {
                    for (int i = 0; i < TotalInputsDev; i++)
                    {
                        ezsCreator = new CfgCreatorTrapEzsinAllSNMP(i);
                        AddFromCreator(ezsCreator);
                    }
                }

                // Counts only ports that pass the remap check, so trap indexes stay dense while
                // names still come from the physical index i. For example, with PortRemap
                // {0,1,99,2}, ports 0, 1 and 3 get indexes 0, 1 and 2, and index 2 carries
                // PortNames[3].
                int portIndex = 0;
                CfgCreatorTrapPortSNMP portCreator;
                CfgCreatorTrapOamEfm efmCreator;
                CfgCreatorTrapPortAuthV63 authCreator;
                CfgCreatorTrapPortPoE poeCreator;

                for (int i = 0; i < TotalPorts; i++)
                {
                    // Entries equal to 99 get no trap creators and use up no portIndex.
                    if (PortRemap[i] != 99)
                    {
                        portCreator = new CfgCreatorTrapPortSNMP(portIndex, $"{PortNames[i]}");
                        AddFromCreator(portCreator);
                        if (EnabledOamEfm)
                        {
                            efmCreator = new CfgCreatorTrapOamEfm(portIndex, $"{PortNames[i]}");
                            AddFromCreator(efmCreator);
                        }
                        if (HasDot1x)
                        {
                            authCreator = new CfgCreatorTrapPortAuthV63(portIndex, $"{PortNames[i]}");
                            AddFromCreator(authCreator);
                        }

                        // The PoE check uses the physical index i, not portIndex, so it covers the
                        // first TotalPoEPorts physical ports.
                        if (i < TotalPoEPorts)
                        {
                            poeCreator = new CfgCreatorTrapPortPoE(portIndex, $"{PortNames[i]}");
                            AddFromCreator(poeCreator);
                        }

                        portIndex++;
                    }
                }

                string ringExtraName;
                CfgCreatorTrapRingSNMP ringCreator;
                for (int ring = 0; ring < RingsCount; ring++)
                {
                    // One ring is named "RING". Several are named "RING 1", "RING 2" and so on.
                    ringExtraName = RingsCount > 1 ? $"RING {ring + 1}" : "RING";
                    ringCreator = new CfgCreatorTrapRingSNMP(ring, ringExtraName);
                    AddFromCreator(ringCreator);
                }

                // The board trap is shaped by the chip-temperature and three-channel-voltage
                // flags.
                CfgCreatorTrapBoardSNMP boardCreator = new CfgCreatorTrapBoardSNMP(HasChipTemperature, Has3ChannelVoltage);
                AddFromCreator(boardCreator);

                CfgCreatorTrapSnmpSet snmpSetCreator = new CfgCreatorTrapSnmpSet();
                AddFromCreator(snmpSetCreator);


                CfgCreatorTrapLiveCheckV64 creatorTrapLiveCheck = new CfgCreatorTrapLiveCheckV64();
                AddFromCreator(creatorTrapLiveCheck);

            }


        }

        /// <summary>
        /// A RingsCount of 0 or below adds nothing. Exactly 1 adds the single V54 ring creator.
        /// Above 1 adds one Ring10V54 creator per index, each with true.
        /// </summary>
        protected virtual void AddRing()
        {
            if (RingsCount == 1)
            {
                CfgCreatorRingIxnerenV54 creator = new CfgCreatorRingIxnerenV54();
                AddFromCreator(creator);
            }

            if (RingsCount > 1)
            {
                for (int i = 0; i < RingsCount; i++)
                {
                    CfgCreatorRing10V54 c = new CfgCreatorRing10V54(i, true);
                    AddFromCreator(c);
                }
            }
        }

        /// <summary>
        /// Adds one topology creator per port name, then builds the RSTP port list from Configs.
        /// The list is therefore built after those creators exist.
        /// </summary>
        protected void AddRstpPorts()
        {
            for (int i = 0; i < PortNames.Length; i++)
            {
                CfgCreatorTopology creator = new CfgCreatorTopology(i, PortNames.ElementAt(i));
                AddFromCreator(creator);
            }

            _rstpPorts = new TopologyRstpPortListConfig(Configs);
        }

        /// <summary>
        /// From version 8: eight LAG creators (L1–L8) come first, then one LACP creator per port.
        /// </summary>
        protected void AddLacp()
        {
            if (HasLACP)
            {
                for (int i = 0; i < LagNames.Length; i++)
                {
                    CfgCreatorLacpLag c = new CfgCreatorLacpLag(i, LagNames.ElementAt(i));
                    AddFromCreator(c);
                }
                for (int i = 0; i < PortNames.Length; i++)
                {
                    CfgCreatorLacpPort c = new CfgCreatorLacpPort(i, PortNames.ElementAt(i));
                    AddFromCreator(c);
                }
            }
        }

        /// <summary>
        /// The mode creator is told whether the device has any rings. Ring creators and then RSTP
        /// port creators follow, in that order.
        /// </summary>
        protected virtual void AddTopology()
        {
            CfgCreatorTopologyMode modeCreator = new CfgCreatorTopologyMode(RingsCount > 0);
            AddFromCreator(modeCreator);

            AddRing();

            AddRstpPorts();
        }

        protected virtual void AddSupply()
        {
            CfgCreatorSupplySNMP sCreator = new CfgCreatorSupplySNMP();
            AddFromCreator(sCreator);
        }

        /// <summary>
        /// Version 7 and above passes the sensor list, fan list and per-port chip index. Older
        /// versions pass only the chip-temperature flag and the per-port chip index.
        /// </summary>
        protected virtual void AddTemperature()
        {

            if (Version >= 7)
            {
                var tempCreator = new CfgCreatorTemperatureBoardV72(AvailableTemperatureSensors, AvailableFans, ChipIndexPerPort);
                AddFromCreator(tempCreator);
            }
            else
            {
                var tempCreator = new CfgCreatorTemperatureBoardV60(HasChipTemperature, ChipIndexPerPort);
                AddFromCreator(tempCreator);
            }
        }

        /// <summary>
        /// LAG names are included only when LACP is available, which is version 8 and above.
        /// </summary>
        protected virtual void AddDynamicMac()
        {
            if (HasLACP)
            {
                var creator = new CfgCreatorDynamicMacUni(PortNames, LagNames);
                AddFromCreator(creator);
            }
            else
            {
                var creator = new CfgCreatorDynamicMacUni(PortNames);
                AddFromCreator(creator);
            }

        }

        protected void AddStaticMac()
        {

        }

        /// <summary>
        /// Three separate passes over TotalPorts, so all entries of the first kind are added before
        /// any of the second, and so on. Each entry is keyed by port index and name.
        /// </summary>
        protected override void AddDot1x()
        {
            for (int i = 0; i < TotalPorts; i++)
            {
                CfgCreatorDot1xSystemGV04 creator = new CfgCreatorDot1xSystemGV04(i, PortNames[i]);
                AddFromCreator(creator);
            }
            for (int i = 0; i < TotalPorts; i++)
            {
                CfgCreatorDot1xAuth creator = new CfgCreatorDot1xAuth(i, PortNames[i]);
                AddFromCreator(creator);
            }
            for (int i = 0; i < TotalPorts; i++)
            {
                CfgCreatorDot1xSuppGV04 creator = new CfgCreatorDot1xSuppGV04(i, PortNames[i]);
                AddFromCreator(creator);
            }
        }

        /// <summary>
        /// IGMP is added only from version 7.
        /// </summary>
        protected void AddIgmp()
        {
            if (Version >= 7)
            {
                var creator = new CfgCreatorIgmpV57();
                AddFromCreator(creator);
            }
        }

        /// <summary>
        /// Rev01 from version 4, V51 for versions 2–3, and no SNTP creator below version 2.
        /// </summary>
        protected void AddSntp()
        {
            if (Version >= 4)
            {
                var creator = new CfgCreatorSntpRev01();
                AddFromCreator(creator);
            }
            else if (Version >= 2)
            {
                var creator = new CfgCreatorSntpV51();
                AddFromCreator(creator);
            }
        }

        /// <summary>
        /// From version 4, one digital-input creator per device input.
        /// </summary>
        protected void AddInputs()
        {
            if (Version >= 4)
            {
                for (int i = 0; i < TotalInputsDev; i++)
                {
                    var creator = new CfgCreatorDiginRev01(i);
                    AddFromCreator(creator);
                }
            }
        }

        /// <summary>
        /// From version 9, one EZS creator per device input.
        /// </summary>
        protected void AddEzs()
        {
            if (Version >= 9)
            {
                for (int i = 0; i < TotalInputsDev; i++)
                {
                    var creator = new CfgCreatorEzsSNMP(i);
                    AddFromCreator(creator);
                }
            }
        }

        /// <summary>
        /// From version 9, one bus creator per bus.
        /// </summary>
        protected void AddBuses()
        {
            if (Version >= 9)
            {
                for (int i = 0; i < TotalBuses; i++)
                {
                    var bCreator = new CfgCreatorBusSwitchGV09(i);
                    AddFromCreator(bCreator);
                }
            }
        }

        /// <summary>
        /// From version 9: one TCP slave, then a bus creator and an RTU slave creator per bus
        /// (named "Bus 1"…), eight slaves, 64 registers and 64 slots. The slaves get true as their
        /// last argument only from version 73.
        /// </summary>
        protected void AddModbus()
        {
            if (Version >= 9)
            {
                var tcpCreator = new CfgCreatorModbusTcpSlave();
                AddFromCreator(tcpCreator);

                for (int i = 0; i < TotalBuses; i++)
                {
                    CfgCreatorModbusBus c = new CfgCreatorModbusBus(i, $"Bus {i + 1}");
                    AddFromCreator(c);
                }

                for (int i = 0; i < TotalBuses; i++)
                {
                    CfgCreatorModbusRtuSlave c = new CfgCreatorModbusRtuSlave(i, $"Bus {i + 1}");
                    AddFromCreator(c);
                }

                for (int i = 0; i < 8; i++)
                {
                    CfgCreatorModbusSlave c = new CfgCreatorModbusSlave(i, $"Slave {i + 1}", Version >= 73);
                    AddFromCreator(c);
                }

                for (int i = 0; i < 64; i++)
                {
                    CfgCreatorModbusRegister c = new CfgCreatorModbusRegister(i, $"Register {i + 1}", true);
                    AddFromCreator(c);
                }

                for (int i = 0; i < 64; i++)
                {
                    CfgCreatorModbusSlot c = new CfgCreatorModbusSlot(i, $"Slot {i + 1}");
                    AddFromCreator(c);
                }
            }
        }

        protected override bool UseUNI { get => true; }
        /// <summary>
        /// Port remapping uses the UNI table, and AddSnmpTraps reads it to skip ports.
        /// </summary>
        protected override int[] PortRemap => PortRemapUni;
        protected override bool UseCpuVlan => true;
        protected override bool EnabledMirror => true;
        protected override bool EnabledInitialPriority => true;
        protected override bool HasIfPortAlias => true;
        /// <summary>
        /// True from version 4. Below that, the base class decides.
        /// </summary>
        protected override bool HasDot1x
        {
            get
            {
                if (Version >= 4)
                {
                    return true;
                }
                return base.HasDot1x;
            }
        }

        /// <summary>
        /// True only from version 8. It gates the LACP creators and the LAG names in the dynamic
        /// MAC section.
        /// </summary>
        protected bool HasLACP
        {
            get { if (Version >= 8) { return true; } return false; }
        }
        /// <summary>
        /// Returns a new eight-name array on every read. Its length sets the number of LAG
        /// creators.
        /// </summary>
        protected string[] LagNames
        {
            get { return new string[] { "L1", "L2", "L3", "L4", "L5", "L6", "L7", "L8" }; }
        }

        /// <summary>
        /// Two inputs by default. This count sizes the input, EZS and digital-input trap loops.
        /// </summary>
        protected virtual int TotalInputsDev
        {
            get { return 2; }
        }

        /// <summary>
        /// One output by default, used only in the version-999 block.
        /// </summary>
        protected virtual int TotalOutputsDev
        {
            get { return 1; }
        }

        /// <summary>
        /// Eight watchdogs. Those past TotalPoEPorts get no port name.
        /// </summary>
        public override int TotalIpWatchdogs => 8;
        public IpWatchList IpWatch => _ipWatch;

        /// <summary>
        /// Reading this throws NotImplementedException. The message holds the source file and line
        /// of this getter when symbol information is available, and subclasses can override it.
        /// </summary>
        public virtual IxnerenRing[] PortsForRing => throw new NotImplementedException($"File: {new StackTrace(true).GetFrame(0).GetFileName()}\r\nLine: {new StackTrace(true).GetFrame(0).GetFileLineNumber()}");
        /// <summary>
        /// Null when no RingBaseConfig exists. SingleOrDefault throws InvalidOperationException if
        /// there is more than one.
        /// </summary>
        public virtual RingBaseConfig RingConfig => (RingBaseConfig)Configs.Where(c => c is RingBaseConfig).SingleOrDefault();
        /// <summary>
        /// Unlike RingConfig, this returns null instead of throwing when there are zero or several
        /// topology-mode configs.
        /// </summary>
        public TopologyModeConfig TopologyMode
        {
            get
            {
                var topModeCfgCount = Configs.Where(c => c is TopologyModeConfig);
                if (topModeCfgCount.Count() != 1)
                {
                    return null;
                }
                return (TopologyModeConfig)topModeCfgCount.Single();
            }
        }
        public TopologyRstpPortListConfig RstpPorts => _rstpPorts;
        public RingList Rings
        {
            get
            {
                if (_rings == null)
                {
                    _rings = new RingList(Configs);
                }
                return _rings;
            }
        }

        /// <summary>
        /// An explicit topology-mode config wins. Otherwise the mode comes from the ring config: if
        /// disabled, or its V54 version is None, the result is NONE; otherwise it is LAN_RINGMIX.
        /// With no ring config, or another ring type, it falls back to NONE. Each RingConfig read
        /// queries Configs again.
        /// </summary>
        public TopologyMode Mode
        {
            get
            {
                if (TopologyMode != null)
                {
                    return TopologyMode.Mode;
                }
                if (RingConfig != null)
                {
                    if (RingConfig is RingIxnerenConfig)
                    {
                        if ((RingConfig as RingIxnerenConfig).Enabled == false)
                        {
                            return IXNEREN.Simuland4.Devices.TopologyMode.NONE;
                        }
                        return IXNEREN.Simuland4.Devices.TopologyMode.LAN_RINGMIX;
                    }
                    else if (RingConfig is RingIxnerenConfigV54)
                    {
                        if ((RingConfig as RingIxnerenConfigV54).Version == RingIxnerenVersion.None)
                        {
                            return IXNEREN.Simuland4.Devices.TopologyMode.NONE;
                        }
                        return IXNEREN.Simuland4.Devices.TopologyMode.LAN_RINGMIX;
                    }
                }
                return IXNEREN.Simuland4.Devices.TopologyMode.NONE;
            }
        }
    }
}
