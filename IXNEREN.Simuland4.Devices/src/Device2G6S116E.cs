/*
 * Builds the full configuration set for one device model that has 23 named ports, and picks each
 * config creator by comparing Version against fixed thresholds. InitConfig is the entry point. It
 * runs the base setup, then AddSlots, which creates the rings, the bus and switch entries, the
 * VLANs and the 23 port configs, names the ports and builds the ring and port lists. After that it
 * adds the temperature, power, topology, mirroring, 802.1x, IP, IGMP, DNS, SNMP, SNTP, SMTP, IP
 * watchdog, static MAC and Modbus entries. When Version reaches SWITCH_IXNEREN_IP_VER, it also
 * calls AddExtension for traps, I/O pins, remap rows, MIOS, camera and TCP event entries. The
 * cached port-name and slot-count arrays are shared state that later steps index directly, so
 * AddSlots has to run before the watchdog, RSTP and trap loops. Helper methods split flat input,
 * output and remap indexes into device and expansion groups of 7, 6 and 8 pins.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Each list property below returns a field that stays null until the step that assigns it has
    /// run. RstpPorts stays null for versions below 42, because only the v42 branch of InitConfig
    /// builds it.
    /// </summary>
    public class Device2G6S116E : DeviceIxnerenIp, IRingList, IInputsList, IOutputsList, ISegmentsList, IPortsList, IIpWatchList, IRstpPortList
    {
        #region Variables

        /// <summary>
        /// Lazily filled by GetSlotPortCount. After that, every caller gets this same array, so
        /// writing into it would change the slot counts that every later creator sees.
        /// </summary>
        private int[] pp_PortCount;
        /// <summary>
        /// Built as a copy of the plain counts with one port added to CpuPortSlot, which leaves
        /// pp_PortCount unchanged.
        /// </summary>
        private int[] pp_PortCountWithCpu;
        /// <summary>
        /// Filled by the first GetPortNames call, which happens inside AddSlots. InitConfig,
        /// AddExtension and AddRstpPorts index this field directly, so they depend on that call
        /// having happened first.
        /// </summary>
        private string[] pp_PortNames;

        /// <summary>
        /// Assigned at the very end of AddSlots, after every port config has been named. Ports
        /// returns null before that.
        /// </summary>
        private PortsList _ports;
        /// <summary>
        /// Assigned in AddSlots right after the three ring creators have run.
        /// </summary>
        private RingList _rings;
        private InputPinList _inputs;
        /// <summary>
        /// _inputs, _outputs, _remap and _segments are assigned only by AddInputs, AddOutputs,
        /// AddRemap and AddSegments respectively. Each stays null until its method is called.
        /// </summary>
        private OutputPinList _outputs;
        private RemapList _remap;
        private SegmentList _segments;
        /// <summary>
        /// Built in InitConfig after the sixteen watchdog creators, whatever the version.
        /// </summary>
        private IpWatchList _ipWatch;
        private TopologyRstpPortListConfig _rstpPorts;

        /// <summary>
        /// Expansion totals must stay multiples of the group sizes used below: 7 inputs, 6 outputs
        /// and 8 remap rows per expansion. 105, 90 and 120 each give 15 expansions.
        /// </summary>
        protected int TotalInputsExp = 105;
        private int TotalOutputsExp = 90;
        /// <summary>
        /// Two device remap rows come first, named IN1 and IN2. Indexes 2 to 121 are expansion
        /// rows, so TotalRemap is 122.
        /// </summary>
        private int TotalRemapDev = 2;
        private int TotalRemapExp = 120;

        #endregion

        #region Constructors
        /// <summary>
        /// The constructors add no state of their own. The other overloads only pass their
        /// arguments on to DeviceIxnerenIp.
        /// </summary>
        public Device2G6S116E()
        { }

        public Device2G6S116E(int v) : base(v)
        { }

        public Device2G6S116E(int v, string con) : base(v, con)
        { }

        public Device2G6S116E(int v, Connection con) : base(v, con)
        { }

        #endregion

        /// <summary>
        /// The order of steps matters. AddSlots fills the port-name cache and the ring and port
        /// lists that later steps read, and the watchdog list must exist before AddExtension runs.
        /// The temperature status is removed twice, each time with Single, so both of those points
        /// need exactly one TemperatureBaseStatus in Configs.
        /// </summary>
        protected override void InitConfig()
        {
            base.InitConfig();

            AddSlots();

            // Single throws InvalidOperationException when Configs holds no TemperatureBaseStatus
            // or more than one. So base.InitConfig plus AddSlots must leave exactly one here.
            Configs.Remove(Configs.OfType<TemperatureBaseStatus>().Single());

            #region Temperature 高精度ボード

            CfgCreatorTemperatureBoard16 addTemperatureBoard = new CfgCreatorTemperatureBoard16();
            // The high-precision temperature board configs are added only after the base status
            // above has been removed.
            AddFromCreator(addTemperatureBoard);
            #endregion

            #region　電源ステータスボード

            CfgCreatorSupplyPriSec16 addSupplyPriSec16 = new CfgCreatorSupplyPriSec16();

            AddFromCreator(addSupplyPriSec16);

            #endregion

            //※以下関数へまとめている
            //v42から使うRSTPのポートステータス(Configs)
            if (Version >= 42)
            {
                CfgCreatorTopologyMode addTopoMode = new CfgCreatorTopologyMode(true);
                AddFromCreator(addTopoMode);
                // AddRstpPorts makes one topology entry per PortAtuBaseConfig and names each one
                // from pp_PortNames. That cache was filled when AddSlots called GetPortNames.
                AddRstpPorts();
                // This is built after AddRstpPorts so that the list sees the topology configs just
                // added.
                _rstpPorts = new TopologyRstpPortListConfig(Configs);
            }

            // v42から動作監視(Configs)
            if (Version >= 42)
            {
                // Skip(20) leaves G5, G6 and G7, the three slot 3 ports, paired with indices 21,
                // 22 and 23.
                CfgCreatorMirroring6SV02 addMirroringSw = new CfgCreatorMirroring6SV02(CpuPortIdx, CpuPortSlot, GetPortNames().Skip(20).ToArray(), new int[3] { 21, 22, 23 });
                AddFromCreator(addMirroringSw);
            }

            #region 802.1xは[S]のみ
            //v37から搭載されたが仕様変更により16-G8-P8で無くなり[S]型専用になった
            //Systemはv50で変更
            if (HasDot1x)
            {
                // All 23 system entries are added first, followed by all 23 auth entries, so each
                // kind forms one contiguous run. The index passed is the port's position in
                // GetPortNames, from 0 to 22. HasDot1x is true only from v50.
                string[] names = GetPortNames();
                for (int i = 0; i < names.Length; i++)
                {
                    CfgCreatorDot1xSystem addDot1x = new CfgCreatorDot1xSystem(i, names[i]);
                    addDot1x.OnlyAuthenticator = true;
                    AddFromCreator(addDot1x);
                }
                for (int i = 0; i < names.Length; i++)
                {
                    CfgCreatorDot1xAuth addDot1x = new CfgCreatorDot1xAuth(i, names[i]);
                    AddFromCreator(addDot1x);
                }
            }
            #endregion

            #region RML
            //IPリンク状態監視
            //IPMは他社装置とのリンク状態監視を行う

            if (Version >= Ixneren.SWITCH_IXNEREN_IP_VER2)
            {
                // The IP config check and removal sit inside the five-pass loop, so they are
                // evaluated again on every pass. A later pass replaces the config again only if an
                // IpIxnerenConfig is present at that moment.
                for (int i = 0; i < 5; i++)
                {
                    // The existing IP config is replaced only when one is present. The replacement
                    // type depends on the version: v45 and later use V55, otherwise V50.
                    if (this.Configs.OfType<IpIxnerenConfig>().Count() > 0)
                    {
                        // The Count check above guarantees at least one match. SingleOrDefault
                        // still throws InvalidOperationException when two or more IpIxnerenConfig
                        // entries exist.
                        this.Configs.Remove(this.Configs.OfType<IpIxnerenConfig>().SingleOrDefault());
                        if (Version >= 45)
                        {
                            CfgCreatorIpIxnerenV55 addIpIxneren = new CfgCreatorIpIxnerenV55();
                            this.AddFromCreator(addIpIxneren);
                        }
                        else
                        {
                            CfgCreatorIpIxnerenV50 addIpIxneren = new CfgCreatorIpIxnerenV50();
                            this.AddFromCreator(addIpIxneren);
                        }

                    }

                    // Five RA IP entries are made, named Slot 1 to Slot 5.
                    CfgCreatorRAIpV01 addRAIp = new CfgCreatorRAIpV01(i, string.Format("Slot {0}", i + 1));
                    this.AddFromCreator(addRAIp);

                }
            }
            // The v45 test comes first, so every version from 45 gets V57 whatever
            // SWITCH_IXNEREN_IP_VER holds. The plain IGMP creator applies only below 45, and below
            // SWITCH_IXNEREN_IP_VER no IGMP entry is added.
            if (Version >= 45)
            {
                CfgCreatorIgmpV57 addIgmp = new CfgCreatorIgmpV57();
                AddFromCreator(addIgmp);
            }
            else if (Version >= Ixneren.SWITCH_IXNEREN_IP_VER)
            {
                CfgCreatorIgmp addIgmp = new CfgCreatorIgmp();
                AddFromCreator(addIgmp);
            }

            if (Version >= Ixneren.SWITCH_IXNEREN_IP_VER)
            {
                CfgCreatorDnsIxneren addCfgCreatorDnsIxneren = new CfgCreatorDnsIxneren();
                AddFromCreator(addCfgCreatorDnsIxneren);
            }


            if (Version >= Ixneren.SWITCH_IXNEREN_IP_VER)
            {
                CfgCreatorSnmp addCfgCreatorSnmp = new CfgCreatorSnmp();
                AddFromCreator(addCfgCreatorSnmp);
            }

            // The v42 test comes first, so v42 and later always take V51. The VER2 and VER
            // branches apply only below 42, and a version below SWITCH_IXNEREN_IP_VER gets no SNTP
            // config at all.
            if (Version >= 42)
            {
                CfgCreatorSntpV51 addCfgCreatorSntpV51 = new CfgCreatorSntpV51();
                this.AddFromCreator(addCfgCreatorSntpV51);
            }
            else if (Version >= Ixneren.SWITCH_IXNEREN_IP_VER2)
            {
                CfgCreatorSntpV49 addSntp = new CfgCreatorSntpV49();
                AddFromCreator(addSntp);
            }
            else if (Version >= Ixneren.SWITCH_IXNEREN_IP_VER)
            {
                CfgCreatorSntpV28 addCfgCreatorSntpV28 = new CfgCreatorSntpV28();
                AddFromCreator(addCfgCreatorSntpV28);
            }

            #region SMTP
            //smtpの追加
            if (Version >= Ixneren.SWITCH_IXNEREN_IP_VER2)
            {
                // Below SWITCH_IXNEREN_IP_VER neither SMTP creator runs, and the device has no
                // SMTP config.
                CfgCreatorSmtpV12 addSmtpV12 = new CfgCreatorSmtpV12(5);
                AddFromCreator(addSmtpV12);
            }
            else if (Version >= Ixneren.SWITCH_IXNEREN_IP_VER)
            {
                CfgCreatorSmtpV28 addSmtpV28 = new CfgCreatorSmtpV28();
                AddFromCreator(addSmtpV28);
            }
            #endregion

            #region IpWatchdog
            // Sixteen watchdog entries are made, one for each P port. Loop values 0-7 map to name
            // indexes 0-7 (P1-P8), and 8-15 map to indexes 10-17 (P9-P16), skipping G1 and G2 at 8
            // and 9. For example, i = 8 gives index 10, which is "P9".
            for (int i = 0; i < 16; i++)
            {
                string name = "";

                {
                    // This reads pp_PortNames directly, not through GetPortNames. It depends on
                    // AddSlots having filled the cache earlier in InitConfig.
                    name = pp_PortNames[i < 8 ? i : i + 2];

                }

                if (this.Version >= 53)
                {
                    // From v42 the creators receive the skipped index (0-7 or 10-17), so the
                    // watchdog index matches the name's position in the port list.
                    CfgCreatorIpWatchSwitchV063 addIpWatchSwitchV063 = new CfgCreatorIpWatchSwitchV063(i < 8 ? i : i + 2, true, name);
                    AddFromCreator(addIpWatchSwitchV063);
                }
                else if (this.Version >= 42)
                {
                    CfgCreatorIpWatchSwitchV055 addCfgCreatorIpWatchSwitchV040 = new CfgCreatorIpWatchSwitchV055(i < 8 ? i : i + 2, true, name);
                    AddFromCreator(addCfgCreatorIpWatchSwitchV040);
                }
                else
                {
                    // Before v42 the watchdog index is the plain loop counter 0-15, not the
                    // skipped port index used by the newer creators.
                    CfgCreatorIpWatchSwitch16 addCfgCreatorIpWatchSwitch16 = new CfgCreatorIpWatchSwitch16(i, true, name);
                    AddFromCreator(addCfgCreatorIpWatchSwitch16);
                }

            }
            // The list has to be built before AddExtension runs, because the trap loop there sizes
            // itself from IpWatch.Count.
            _ipWatch = new IpWatchList(this.Configs);
            #endregion

            // AddExtension reads pp_PortNames and IpWatch. Both are filled by the steps above, so
            // it must stay after them.
            if (Version >= Ixneren.SWITCH_IXNEREN_IP_VER)
            {
                AddExtension();
            }
            #endregion


            # region Registered Mac Address Table(16-S7) [SW281-0004]
            // Versions below 36 get no static MAC table.
            if (Version >= 36)
            {
                // 32 static MAC entries, each covering all 23 ports by slot.
                for (int i = 0; i < 32; i++)
                {
                    // Uses the 23 front-port names and the slot counts {10,10,0,3}. The CPU port
                    // is not included here, unlike the VLAN tables from v45.
                    CfgCreatorStaticMac16 addCfgCreatorStaticMac16 = new CfgCreatorStaticMac16(i, GetPortNames(), GetSlotPortCount(), this.Version);
                    AddFromCreator(addCfgCreatorStaticMac16);
                }
            }
            #endregion


            # region ModbusTCP
            if (Version >= 46)
            {
                // Modbus entries exist only from v46. One TCP slave, one bus and one RTU slave are
                // added, then eight slaves, 64 registers and 64 slots, each named from 1.
                CfgCreatorModbusTcpSlave addCfgCreatorModbusTcp = new CfgCreatorModbusTcpSlave();
                AddFromCreator(addCfgCreatorModbusTcp);

                // TotalBuses is 1 here, so one bus and one RTU slave are added.
                for (int i = 0; i < this.TotalBuses; i++)
                {
                    CfgCreatorModbusBus addCfgCreatorModbusBus = new CfgCreatorModbusBus(i, string.Format("Bus {0}", i + 1));
                    AddFromCreator(addCfgCreatorModbusBus);
                }
                for (int i = 0; i < this.TotalBuses; i++)
                {
                    CfgCreatorModbusRtuSlave addCfgCreatorModbusRtuSlave = new CfgCreatorModbusRtuSlave(i, string.Format("Bus {0}", i + 1));
                    AddFromCreator(addCfgCreatorModbusRtuSlave);
                }

                for (int i = 0; i < 8; i++)
                {
                    CfgCreatorModbusSlave addCfgCreatorModbusSlave = new CfgCreatorModbusSlave(i, string.Format("Slave {0}", i + 1));
                    AddFromCreator(addCfgCreatorModbusSlave);
                }

                for (int i = 0; i < 64; i++)
                {
                    CfgCreatorModbusRegister addCfgCreatorModbusRegister = new CfgCreatorModbusRegister(i, string.Format("Register {0}", i + 1), false);
                    AddFromCreator(addCfgCreatorModbusRegister);
                }

                for (int i = 0; i < 64; i++)
                {
                    CfgCreatorModbusSlot addCfgCreatorModbusSlot = new CfgCreatorModbusSlot(i, string.Format("Slot {0}", i + 1));
                    AddFromCreator(addCfgCreatorModbusSlot);
                }

            }
            #endregion

            // This is a second Single-based removal. Exactly one TemperatureBaseStatus must be
            // present again at this point, after every step above has run, or the call throws.
            Configs.Remove(Configs.OfType<TemperatureBaseStatus>().Single());

            #region Temperature 高精度ボード v60
            //===v60===
            if (this.Version >= 49)
            {
                // The V60 temperature board is added from version 49, and the trap live check
                // below from version 53.
                CfgCreatorTemperatureBoardV60 addTemperatureBoardV60 = new CfgCreatorTemperatureBoardV60();
                this.AddFromCreator(addTemperatureBoardV60);
            }

            //==v53===
            //トラップ発報死活監視
            if (this.Version >= 53)
            {
                CfgCreatorTrapLiveCheck addTrapLiveCheck = new CfgCreatorTrapLiveCheck();
                this.AddFromCreator(addTrapLiveCheck);
            }
            #endregion

            //ポート異常診断はデバイスごとに付けるか判断を任せる
            if (IsMacbWatchdogSupported)
            {
                // IsMacbWatchdogSupported is virtual and returns true from v54 in this class, so a
                // subclass can change when the diagnostic config is added.
                CfgCreatorDiagnostic addDiagnostic = new CfgCreatorDiagnostic();
                AddFromCreator(addDiagnostic);
            }
        }

        /// <summary>
        /// Camは相手が載せていなければ置きたくない
        /// </summary>
        /// <returns></returns>
        protected byte CamCount
        {
            // Only the SNMP camera loop in AddExtension reads this value, and that loop runs only
            // from v42. In practice, v42-49 get 4 cameras and v50 and later get 16.
            get
            {
                if (this.Version >= 50)
                {
                    return 16;
                }
                return 4;
            }
        }

        /// <summary>
        /// InitConfig calls this only when Version is at least SWITCH_IXNEREN_IP_VER, and only
        /// after pp_PortNames and _ipWatch are filled. Because it is virtual, a subclass override
        /// replaces every entry added below.
        /// </summary>
        protected virtual void AddExtension()
        {
            for (int i = 0; i < 5; i++)
            {
                CfgCreatorTrapDst16 addCfgCreatorTrapDst16 = new CfgCreatorTrapDst16(i, string.Format("Line {0}", i + 1));
                AddFromCreator(addCfgCreatorTrapDst16);

            }


            // TotalInputsDev is 2, so this loop adds only the device inputs IN1 and IN2 and no
            // expansion inputs. The EZS and trap loops below use the same count.
            for (int i = 0; i < TotalInputsDev; i++)
            {
                CfgCreatorDigin addDigin = new CfgCreatorDigin(i, GetInputName(i));
                AddFromCreator(addDigin);
            }

            if (Version >= 37)
            {
                for (int i = 0; i < TotalInputsDev; i++)
                {
                    CfgCreatorEzs addEzs = new CfgCreatorEzs(i, string.Format("ALARM{0}", i + 1));
                    AddFromCreator(addEzs);
                }
            }

            // TotalOutputsDev is 1, so exactly one digital output is made, named OUT1 by
            // GetOutputName.
            for (int i = 0; i < TotalOutputsDev; i++)
            {
                CfgCreatorDigout addDigout = new CfgCreatorDigout(i, GetOutputName(i));
                AddFromCreator(addDigout);
            }
            //TrapDigin
            for (int i = 0; i < TotalInputsDev; i++)
            {
                CfgCreatorTrapDigin16 addTrapDigin = new CfgCreatorTrapDigin16(i, GetInputName(i));
                AddFromCreator(addTrapDigin);
            }

            if (Version >= 37)
            {
                for (int i = 0; i < TotalInputsDev; i++)
                {
                    CfgCreatorTrapEzsinAll16 addTrapEzsinAll = new CfgCreatorTrapEzsinAll16(i, string.Format("ALARM{0}", i + 1));
                    AddFromCreator(addTrapEzsinAll);
                }
            }


            //TrapPort
            {
                // i counts through every port name in order, so the trap index always equals the
                // port's position in GetPortNames.
                int i = 0;
                {
                    // Runs over all 23 names. Every port gets a port trap, gets an auth trap when
                    // HasDot1x is true, and gets a PoE trap from v50 only at positions 0-7 and
                    // 10-17. For example, i = 8 (G1) and i = 20 (G5) get no PoE trap.
                    for (int j = 0; j < pp_PortNames.Count(); j++)
                    {
                        if (Version >= Ixneren.SWITCH_IXNEREN_IP_VER2)
                        {
                            CfgCreatorTrapPort16V40 addCfgCreatorTrapPort16V40 = new CfgCreatorTrapPort16V40(i, string.Format("{0}", pp_PortNames[j]));
                            AddFromCreator(addCfgCreatorTrapPort16V40);
                        }
                        else
                        {
                            CfgCreatorTrapPort16 addCfgCreatorTrapPort16 = new CfgCreatorTrapPort16(i, string.Format("{0}", pp_PortNames[j]));
                            AddFromCreator(addCfgCreatorTrapPort16);
                        }
                        if (HasDot1x)
                        {
                            CfgCreatorTrapPortAuth addCfgCreatorTrapPortAuth = new CfgCreatorTrapPortAuth(i, string.Format("{0}", pp_PortNames[j]));
                            AddFromCreator(addCfgCreatorTrapPortAuth);
                        }
                        if (Version >= 50)
                        {
                            // && binds tighter than ||, so this tests two separate ranges: 0-7 for
                            // P1-P8 and 10-17 for P9-P16.
                            if (0 <= i && i <= 7 || 10 <= i && i <= 17)
                            {
                                CfgCreatorTrapPortPoE addCfgCreatorTrapPortPoE = new CfgCreatorTrapPortPoE(i, string.Format("{0}", pp_PortNames[j]));
                                AddFromCreator(addCfgCreatorTrapPortPoE);
                            }
                        }

                        i++;
                    }

                }
            }

            //TrapRing
            for (int i = 0; i < 3; i++)
            {
                // Three ring traps, matching the three rings that AddSlots creates.
                CfgCreatorTrapRing16 addTrapRing = new CfgCreatorTrapRing16(i, string.Format("RING {0}", i + 1));
                AddFromCreator(addTrapRing);
            }

            //TrapBoard

            if (Version >= Ixneren.SWITCH_IXNEREN_IP_VER2)
            {
                CfgCreatorTrapBoard16V40 addTrapBoard = new CfgCreatorTrapBoard16V40();
                AddFromCreator(addTrapBoard);
            }
            else
            {
                CfgCreatorTrapBoard16 addTrapBoard = new CfgCreatorTrapBoard16();
                AddFromCreator(addTrapBoard);

            }
            if (Version >= Ixneren.SWITCH_IXNEREN_IP_VER2)
            {
                // One trap is made per entry in IpWatch, so the count follows the list built in
                // InitConfig just before this method is called.
                for (int i = 0; i < this.IpWatch.Count; i++)
                {
                    CfgCreatorTrapIpWatch16 addCfgCreatorTrapIpWatch16 = new CfgCreatorTrapIpWatch16(i, string.Format("IP Watchdog {0}", i + 1));
                    AddFromCreator(addCfgCreatorTrapIpWatch16);
                }
            }

            if (Version >= Ixneren.SWITCH_IXNEREN_IP_VER2)
            {
                // A single bus trap at index 0, in line with TotalBuses being 1.
                CfgCreatorTrapBus addCfgCreatorTrapBus = new CfgCreatorTrapBus(0, string.Format("BUS {0}", 1));
                AddFromCreator(addCfgCreatorTrapBus);
            }

            // Exactly 64 remap rows are made here, a fixed count that does not depend on
            // TotalRemap.
            for (int i = 0; i < 64; i++)
            {
                CfgCreatorRemap2 addRemap2 = new CfgCreatorRemap2(i, string.Format("Row {0}", i + 1));
                AddFromCreator(addRemap2);
            }

            #region Syslog
            if (Version >= Ixneren.SWITCH_IXNEREN_IP_VER2)
            {
                CfgCreatorSyslogV01 addCfgCreatorSyslogV01 = new CfgCreatorSyslogV01();
                AddFromCreator(addCfgCreatorSyslogV01);
            }
            #endregion


            #region MIOS
            if (Version >= 42)
            {

                // SyslogUsed is read from Configs at this moment, so it sees the syslog config
                // that the block above adds when Version is at least VER2. Moving that block below
                // this point would flip the flag to false.
                CfgCreatorMiosV50 addCfgCreatorMiosV50 = new CfgCreatorMiosV50(
                    Bus1Used: true,
                    Bus2Used: false,
                    SyslogUsed: this.Configs.OfType<SyslogBaseConfig>().Count() > 0);
                this.AddFromCreator(addCfgCreatorMiosV50);

                CfgCreatorMiosDevices addCfgCreatorMiosDevices = new CfgCreatorMiosDevices();
                AddFromCreator(addCfgCreatorMiosDevices);

                // MIOS events stay at 32 slots for every version from 42. Only the action count
                // below grows from v48.
                for (int i = 0; i < 32; i++)
                {
                    CfgCreatorMiosEvent addMiosEvent = new CfgCreatorMiosEvent(i, string.Format("Slot {0}", i + 1));
                    AddFromCreator(addMiosEvent);
                }

                // Action slots: 32 before v48, 64 from v48.
                const int MIOS_CLASSIC_ACTION_NUM = 32;
                const int MIOS_LARGE_ACTION_NUM = 64;

                int actionNum = MIOS_CLASSIC_ACTION_NUM;
                if (Version >= 48)
                {
                    actionNum = MIOS_LARGE_ACTION_NUM;
                }

                for (int i = 0; i < actionNum; i++)
                {
                    CfgCreatorMiosAction addMiosAction = new CfgCreatorMiosAction(i, string.Format("Slot {0}", i + 1));
                    AddFromCreator(addMiosAction);
                }

            }
            #endregion

            #region CAM
            //CAMーv42から
            //CAM SNMP版
            {


                // Cameras below v42 get no SNMP camera entries at all.
                if (Version >= 50)
                {
                    // From v50 the camera count is 16, taken from CamCount. For v42-49 the V2
                    // creator gets 4.
                    for (int i = 0; i < CamCount; i++)
                    {
                        CfgCreatorCamV4SNMP addCamV4SNMP = new CfgCreatorCamV4SNMP(i, string.Format("Camera {0}", i + 1));
                        AddFromCreator(addCamV4SNMP);

                    }
                }
                else if (Version >= 42)
                {
                    for (int i = 0; i < CamCount; i++)
                    {
                        CfgCreatorCamV2SNMP addCamV2 = new CfgCreatorCamV2SNMP(i, string.Format("Camera {0}", i + 1));
                        AddFromCreator(addCamV2);
                    }
                }

            }

            //CAM Text
            {
                if (Version >= 42)
                {
                    // Text entries (16) and URL-mode commands (8) exist from v42, with no further
                    // version split.
                    for (int i = 0; i < 16; i++)
                    {
                        CfgCreatorCamTextSNMP addCamTextSNMP = new CfgCreatorCamTextSNMP(i, string.Format("Text {0}", i + 1));
                        AddFromCreator(addCamTextSNMP);
                    }
                }
            }

            //Cam URL mode
            {
                if (Version >= 42)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        CfgCreatorCamUrlModeSNMP addCamUrlModeSNMP = new CfgCreatorCamUrlModeSNMP(i, string.Format("Command {0}", i + 1));
                        AddFromCreator(addCamUrlModeSNMP);
                    }
                }
            }



            #endregion

            #region TCP Connect Events
            if (Version >= 47)
            {
                for (int i = 0; i < 8; i++)
                {
                    // v47 and later use V02, and v42-46 use V01. All eight patterns get the same
                    // "Global" argument and a 1-based pattern name.
                    CfgCreatorTcpConnEventsV02 addCfgCreatorTcpConnEventsV01 = new CfgCreatorTcpConnEventsV02(i, "Global", string.Format("Pattern {0}", i + 1));
                    AddFromCreator(addCfgCreatorTcpConnEventsV01);
                }
            }
            else if (Version >= 42)
            {
                for (int i = 0; i < 8; i++)
                {
                    CfgCreatorTcpConnEventsV01 addCfgCreatorTcpConnEventsV01 = new CfgCreatorTcpConnEventsV01(i, "Global", string.Format("Pattern {0}", i + 1));
                    AddFromCreator(addCfgCreatorTcpConnEventsV01);
                }
            }
            #endregion
            #region SNMP_SET
            if (Version >= 54)
            {
                // The SNMP set trap is added only from v54.
                CfgCreatorTrapSnmpSet addCfgCreatorTrapSnmpSet = new CfgCreatorTrapSnmpSet();
                AddFromCreator(addCfgCreatorTrapSnmpSet);
            }

            #endregion
        }

        /// <summary>
        /// Called from InitConfig right after base.InitConfig. Its GetPortNames calls fill
        /// pp_PortNames, which later InitConfig steps index directly. It ends by naming every port
        /// config and building _ports.
        /// </summary>
        protected void AddSlots()
        {
            #region Ring
            for (int i = 0; i < 3; i++)
            {
                // Version 43 falls back to the older ring creator, while 42 and 44 onward use the
                // V44 one.
                if (this.Version == 42 ||
                    this.Version >= 44)
                {
                    CfgCreatorRing16V44 cfgCreatorRing = new CfgCreatorRing16V44(i);
                    // The index i from 0 to 2 is the only argument, so the three rings differ only
                    // by index.
                    AddFromCreator(cfgCreatorRing);
                }
                else
                {
                    CfgCreatorRing16 cfgCreatorRing = new CfgCreatorRing16(i);
                    AddFromCreator(cfgCreatorRing);
                }
            }
            // The ring list is built from Configs right after the three rings are added. It
            // reflects only what exists at this point.
            _rings = new RingList(Configs);
            #endregion

            #region EV1
            if (Version >= 42)
            {
                // The v42 test comes first, so from v42 the SNMP variant with index 0 is used. The
                // VER2 branch applies only below 42.
                CfgCreatorBusSwitchEV50SNMP addCfgCreatorBusSwitchEV50 = new CfgCreatorBusSwitchEV50SNMP(0);
                AddFromCreator(addCfgCreatorBusSwitchEV50);
            }
            else if (Version >= Ixneren.SWITCH_IXNEREN_IP_VER2)
            {
                CfgCreatorBusSwitchEV50 addCfgCreatorBusSwitchEV50 = new CfgCreatorBusSwitchEV50();
                AddFromCreator(addCfgCreatorBusSwitchEV50);
            }
            else
            {
                CfgCreatorBusSwitchEV41 addCfgCreatorBusSwitchEV41 = new CfgCreatorBusSwitchEV41();
                AddFromCreator(addCfgCreatorBusSwitchEV41);
            }
            #endregion

            #region EthSW
            if (Version >= 45)
            {
                // From v45 the bus and the IO part get separate creators. Earlier versions use one
                // combined creator.
                CfgCreatorEthernetSwitchBusV54SNMP addCfgCreatorEthernetSwitchBusV54 = new CfgCreatorEthernetSwitchBusV54SNMP(0);
                AddFromCreator(addCfgCreatorEthernetSwitchBusV54);

                CfgCreatorEthernetSwitchIoV54SNMP addCfgCreatorEthernetSwitchIoV54 = new CfgCreatorEthernetSwitchIoV54SNMP();
                AddFromCreator(addCfgCreatorEthernetSwitchIoV54);
            }
            else
            {
                CfgCreatorEthernetSwitchBusIoV41 addCfgCreatorEthernetSwitchBusIoV41 = new CfgCreatorEthernetSwitchBusIoV41();
                AddFromCreator(addCfgCreatorEthernetSwitchBusIoV41);
            }
            #endregion

            #region Vlan
            for (int i = 0; i < 64; i++)
            {
                // From v45 the VLAN membership includes the CPU port, using 24 names and slot
                // counts {10,10,0,4}.
                if (UseCpuVlan)
                {
                    CfgCreatorVlan60976S addVlan = new CfgCreatorVlan60976S(i, GetPortNamesWithCpuPort(), GetSlotPortCountWithCpuPort(), Version);
                    AddFromCreator(addVlan);
                }
                else
                {
                    CfgCreatorVlan60976S addVlan = new CfgCreatorVlan60976S(i, GetPortNames(), GetSlotPortCount(), Version);
                    AddFromCreator(addVlan);
                }
            }
            //MVlan
            foreach (var c in Configs.OfType<Vlan6097Config>())
            {
                if (UseCpuVlan)
                {
                    c.SetTemplate(() => c.Memberships, GetVlanMultiEnumsWithCpuPort());
                }
                else
                {
                    c.SetTemplate(() => c.Memberships, GetVlanMultiEnums());
                }
            }
            #endregion


            #region Bridge
            {
                // The dynamic MAC table receives the product layout and the 23 front-port names,
                // without the CPU port.
                CfgCreatorDynamicMacBb addDynamicMac6A = new CfgCreatorDynamicMacBb(ProductDetailIxneren.NewProduct(ProductBbSlot.Slot2G228, ProductBbSlot.Slot2G228, ProductBbSlot.None, ProductBbSlotIo.Slot2G210), GetPortNames(), Version);
                AddFromCreator(addDynamicMac6A);

                #region Port

                //PoEは0～7
                for (int i = 0; i < 8; i++)
                {
                    // Across the loops below, the first argument takes the values 0, 1 and 3. The
                    // second covers 0-9, 0-9 and 0-2, giving 10, 10 and 3 port configs, which
                    // match the counts from GetSlotPortCount.
                    if (Version >= 45)
                    {
                        CfgCreatorPort6S100TxPoeV045 addPoeV045 = new CfgCreatorPort6S100TxPoeV045(0, i, GetPortNames(), GetSlotPortCount(), Version);
                        // EnabledInitialPriority is true from v54. It is passed only to the V045
                        // PoE, V050 SFP and V045 1000T creators.
                        addPoeV045.EnabledInitialPriority = EnabledInitialPriority;
                        AddFromCreator(addPoeV045);
                    }
                    else
                    {
                        CfgCreatorPort6S100TxPoe addPoe = new CfgCreatorPort6S100TxPoe(0, i, GetPortNames(), GetSlotPortCount(), Version);
                        AddFromCreator(addPoe);
                    }

                }

                //SFPは1Gのみ（v50で1/2Gになる）
                for (int i = 0; i < 2; i++)
                {
                    // The SFP branch picks V050, V045, V042 or the original creator, checking from
                    // the newest threshold down. Only the V050 one receives the initial priority
                    // flag.
                    if (Version >= 50)
                    {
                        CfgCreatorPort6S1000TSfpV050 add = new CfgCreatorPort6S1000TSfpV050(0, 8 + i, GetPortNames(), GetSlotPortCount(), Version);
                        add.EnabledInitialPriority = EnabledInitialPriority;
                        AddFromCreator(add);

                    }
                    else if (Version >= 45)
                    {
                        CfgCreatorPort6S1000TSfpV045 addPort = new CfgCreatorPort6S1000TSfpV045(0, 8 + i, GetPortNames(), GetSlotPortCount(), Version);
                        AddFromCreator(addPort);
                    }
                    else if (Version >= 42)
                    {
                        CfgCreatorPort6S1000TSfpV042 addSfp044 = new CfgCreatorPort6S1000TSfpV042(0, 8 + i, GetPortNames(), GetSlotPortCount(), Version);
                        AddFromCreator(addSfp044);
                    }
                    else
                    {
                        CfgCreatorPort6S1000TSfp addSfp = new CfgCreatorPort6S1000TSfp(0, 8 + i, GetPortNames(), GetSlotPortCount(), Version);
                        AddFromCreator(addSfp);
                    }

                }
                for (int i = 0; i < 8; i++)
                {
                    if (Version >= 45)
                    {
                        CfgCreatorPort6S100TxPoeV045 addPoeV045 = new CfgCreatorPort6S100TxPoeV045(1, i, GetPortNames(), GetSlotPortCount(), Version);
                        addPoeV045.EnabledInitialPriority = EnabledInitialPriority;
                        AddFromCreator(addPoeV045);

                    }
                    else
                    {
                        CfgCreatorPort6S100TxPoe addPoe = new CfgCreatorPort6S100TxPoe(1, i, GetPortNames(), GetSlotPortCount(), Version);
                        AddFromCreator(addPoe);
                    }

                }

                for (int i = 0; i < 2; i++)
                {
                    if (Version >= 50)
                    {
                        CfgCreatorPort6S1000TSfpV050 add = new CfgCreatorPort6S1000TSfpV050(1, 8 + i, GetPortNames(), GetSlotPortCount(), Version);
                        add.EnabledInitialPriority = EnabledInitialPriority;
                        AddFromCreator(add);
                    }
                    else if (Version >= 45)
                    {
                        CfgCreatorPort6S1000TSfpV045 addPort = new CfgCreatorPort6S1000TSfpV045(1, 8 + i, GetPortNames(), GetSlotPortCount(), Version);
                        AddFromCreator(addPort);
                    }
                    else if (Version >= 42)
                    {
                        CfgCreatorPort6S1000TSfpV042 addSfp044 = new CfgCreatorPort6S1000TSfpV042(1, 8 + i, GetPortNames(), GetSlotPortCount(), Version);
                        AddFromCreator(addSfp044);
                    }
                    else
                    {
                        CfgCreatorPort6S1000TSfp addSfp = new CfgCreatorPort6S1000TSfp(1, 8 + i, GetPortNames(), GetSlotPortCount(), Version);
                        AddFromCreator(addSfp);
                    }
                }
                for (int i = 0; i < 2; i++)
                {
                    if (Version >= 50)
                    {
                        CfgCreatorPort6SSfpV050 add = new CfgCreatorPort6SSfpV050(3, i, GetPortNames(), GetSlotPortCount(), Version);
                        add.EnabledInitialPriority = EnabledInitialPriority;
                        AddFromCreator(add);

                    }
                    else if (Version >= 45)
                    {
                        CfgCreatorPort6SSfpV045 addPort = new CfgCreatorPort6SSfpV045(3, i, GetPortNames(), GetSlotPortCount(), Version);
                        AddFromCreator(addPort);
                    }
                    else if (Version >= 42)
                    {
                        CfgCreatorPort6SSfpV042 addSfp044 = new CfgCreatorPort6SSfpV042(3, i, GetPortNames(), GetSlotPortCount(), Version);
                        AddFromCreator(addSfp044);
                    }
                    else
                    {
                        CfgCreatorPort6SSfp addSfp = new CfgCreatorPort6SSfp(3, i, GetPortNames(), GetSlotPortCount(), Version);
                        AddFromCreator(addSfp);
                    }
                }
                for (int i = 0; i < 1; i++)
                {
                    if (Version >= 45)
                    {
                        CfgCreatorPort6S1000TV045 add = new CfgCreatorPort6S1000TV045(3, 2 + i, GetPortNames(), GetSlotPortCount(), Version);
                        add.EnabledInitialPriority = EnabledInitialPriority;
                        AddFromCreator(add);
                    }
                    else
                    {
                        CfgCreatorPort6S1000T addTx = new CfgCreatorPort6S1000T(3, 2 + i, GetPortNames(), GetSlotPortCount(), Version);
                        AddFromCreator(addTx);
                    }
                }

                // Port names are remapped by block of PortIndex: 0-15 maps directly, 16-31 maps to
                // 10 onward, and 48-63 maps to 20 onward. For example, PortIndex 16 becomes name
                // index 10 (P9) and 50 becomes 22 (G7). Indexes in other ranges keep the name they
                // already had.
                List<IPortConfig> portConfigs = this.Configs.OfType<IPortConfig>().ToList();
                for (int i = 0; i < portConfigs.Count(); i++)
                {
                    if (0 <= portConfigs[i].PortIndex && portConfigs[i].PortIndex < 16)
                    {
                        portConfigs[i].PortName = GetPortNames()[portConfigs[i].PortIndex];
                    }
                    else if (16 <= portConfigs[i].PortIndex && portConfigs[i].PortIndex < 32)
                    {
                        portConfigs[i].PortName = GetPortNames()[portConfigs[i].PortIndex - 16 + 10];
                    }
                    else if (48 <= portConfigs[i].PortIndex && portConfigs[i].PortIndex < 64)
                    {
                        portConfigs[i].PortName = GetPortNames()[portConfigs[i].PortIndex - 48 + 20];
                    }
                }

                // When run from InitConfig this happens before the watchdog loop, so it renames
                // only IP watch configs that already exist at this point. Each Index is used
                // directly as a position in the 23 names.
                List<IpWatchBaseConfig> ipwatchs = this.Configs.OfType<IpWatchBaseConfig>().ToList();

                for (int i = 0; i < ipwatchs.Count(); i++)
                {
                    ipwatchs[i].PortName = GetPortNames()[ipwatchs[i].Index];
                }
                #endregion

                #region PortMembership
                // Each port VLAN membership gets one named column per front port (23). The CPU
                // port is not included.
                foreach (var c in Configs.OfType<PortVlanBaseConfig>())
                {
                    c.SetTemplate(() => c.Membership, GetPortVlanMultiBools());
                }
                #endregion

                // Built last in AddSlots, after names and templates are set, so the list sees the
                // final port configs.
                _ports = new PortsList(GetPortNames().Length, Configs, GetPortNames());
            }
            #endregion
        }

        #region Ports
        protected int[] GetSlotPortCount()
        {
            // Cached after the first call. Every later caller receives this same array instance.
            if (pp_PortCount != null)
                return pp_PortCount;

            List<int> lstPortCount = new List<int>();
            lstPortCount.Add(10);
            lstPortCount.Add(10);
            lstPortCount.Add(0);
            lstPortCount.Add(3);

            pp_PortCount = lstPortCount.ToArray();
            return pp_PortCount;
        }

        /// <summary>
        /// Copies the cached slot counts before adding one CPU port to CpuPortSlot. The result is
        /// {10,10,0,4}, and the shared array from GetSlotPortCount stays unchanged.
        /// </summary>
        protected int[] GetSlotPortCountWithCpuPort()
        {
            if (pp_PortCountWithCpu != null)
                return pp_PortCountWithCpu;

            List<int> lstPortCount = new List<int>(GetSlotPortCount());
            lstPortCount[CpuPortSlot]++;

            // Counts are per slot: slots 0 and 1 hold 10 ports each, slot 2 holds none and slot 3
            // holds 3, 23 in all. The array is built once and cached, so every caller shares the
            // same instance.
            pp_PortCountWithCpu = lstPortCount.ToArray();
            return pp_PortCountWithCpu;
        }

        protected string[] GetPortNames()
        {
            if (pp_PortNames != null)
                return pp_PortNames;

            // The resulting order is P1-P8 at 0-7, G1-G2 at 8-9, P9-P16 at 10-17, G3-G4 at 18-19
            // and G5-G7 at 20-22, 23 names in all. Index arithmetic elsewhere depends on this
            // layout.
            List<string> lstNames = new List<string>();
            //5スロット10ポート
            for (int i = 0; i < 8; i++) lstNames.Add(string.Format("P{0}", i + 1));
            for (int i = 0; i < 2; i++) lstNames.Add(string.Format("G{0}", i + 1));
            for (int i = 0; i < 8; i++) lstNames.Add(string.Format("P{0}", i + 9));
            for (int i = 0; i < 2; i++) lstNames.Add(string.Format("G{0}", i + 3));
            //6スロット3ポート
            for (int i = 0; i < 2; i++) lstNames.Add(string.Format("G{0}", i + 5));
            for (int i = 0; i < 1; i++) lstNames.Add(string.Format("G{0}", i + 7));

            pp_PortNames = lstNames.ToArray();
            return pp_PortNames;
        }

        /// <summary>
        /// The CPU entry goes last, at index 23 after the 23 front ports. This keeps the index of
        /// every real port the same as in GetPortNames.
        /// </summary>
        protected string[] GetPortNamesWithCpuPort()
        {
            // This list is not cached: each call builds a new 24-entry array from the cached 23
            // names.
            List<string> names = new List<string>();
            names.AddRange(GetPortNames());
            names.Add("CPU"); //CPUポートを追加

            return names.ToArray();
        }

        public string[] PortNamesPublic
        {
            get
            {
                // This returns the cached array itself, not a copy, so writing into it changes the
                // names that later creators see.
                return GetPortNames();
            }
        }

        protected int CpuPortIdx
        {
            // The mirroring creator receives both CPU values. CpuPortSlot (3) also picks which
            // slot count GetSlotPortCountWithCpuPort raises.
            get { return 0; }
        }

        protected int CpuPortSlot
        {
            get { return 3; }
        }

        /// <summary>
        /// The 16 PoE names match name indices 0-7 and 10-17, the same ports that get PoE traps.
        /// </summary>
        public string[] PoEPortsNames
        {
            get
            {
                // A new array is built on each access, so callers may change it without affecting
                // other callers.
                return new string[] {"P1", "P2", "P3", "P4", "P5", "P6", "P7", "P8", "P9", "P10", "P11",
                "P12","P13","P14","P15","P16"};
            }
        }

        /// <summary>
        /// Only G1-G6 can carry rings. G7 and the P ports are excluded.
        /// </summary>
        public virtual IXNEREN.Share.IxnerenRing[] PortsForRing
        {
            get
            {
                return PopulateRings("G1", "G2", "G3", "G4", "G5", "G6");
            }
        }

        public PortsList Ports
        {
            get
            {
                return _ports;
            }
        }

        public RingList Rings
        {
            get
            {
                return _rings;
            }
        }
        #endregion

        #region Rings
        /// <summary>
        /// With no topology mode config, the mode reports NONE instead of failing.
        /// </summary>
        TopologyMode IRingList.Mode
        {
            get
            {
                if (TopologyMode != null)
                    return TopologyMode.Mode;
                return IXNEREN.Simuland4.Devices.TopologyMode.NONE;
            }
        }

        /// <summary>
        /// Returns null unless exactly one topology mode config exists. It exists only from v42,
        /// when InitConfig adds it.
        /// </summary>
        public TopologyModeConfig TopologyMode
        {
            get
            {
                // Configs is scanned on every access. IRingList.Mode reads this property twice, so
                // it scans twice.
                var cs = Configs.Where(c => c is TopologyModeConfig).ToList();
                if (cs.Count() != 1) return null;
                return (TopologyModeConfig)cs.Single();
            }
        }
        #endregion

        #region Inputs
        /// <summary>
        /// Eight input segment columns named 1-8, matching TotalSegments.
        /// </summary>
        protected virtual MultiBools GetInputSegmentsMultiBools()
        {
            MultiBools m = new MultiBools(new bool[8]);
            for (int i = 0; i < m.Count; i++)
            {
                m[i].Name = string.Format("{0}", i + 1);
            }
            return m;
        }
        #endregion

        #region Outputs
        /// <summary>
        /// 16 device columns: column 0 is named "D" and the rest are "1" to "15", zero based,
        /// unlike the 1-based pin names.
        /// </summary>
        protected virtual MultiBools GetOutputDevicesMultiBools()
        {
            MultiBools m = new MultiBools(new bool[16]);
            for (int i = 0; i < m.Count; i++)
            {
                m[i].Name = string.Format("{0}", i);
            }
            m[0].Name = "D";

            return m;
        }

        /// <summary>
        /// Six output pin columns, matching the 6 outputs per expansion.
        /// </summary>
        protected virtual MultiBools GetOutputPinsMultiBools()
        {
            MultiBools m = new MultiBools(new bool[6]);
            for (int i = 0; i < m.Count; i++)
            {
                m[i].Name = string.Format("{0}", i + 1);
            }
            return m;
        }
        #endregion

        #region Bridging
        protected virtual MultiBools GetPortVlanMultiBools()
        {
            string[] names = GetPortNames();

            // One column per front port, 23 in all. The CPU port is not included.
            MultiBools m = new MultiBools(new bool[names.Length]);
            for (int i = 0; i < m.Count; i++)
            {
                m[i].Name = string.Format("{0}", names[i]);
            }
            return m;
        }
        #endregion

        protected void AddInputCfg(InputPinBaseConfig c, int idx)
        {
            // Index, name and device are all set from idx before AddCfg, so the config enters
            // Configs already labelled.
            c.Index = idx;
            c.PinName = GetInputName(idx);
            c.PinDevice = GetInputDevice(idx);
            AddCfg(c);
        }
        protected virtual string GetInputName(int idx)
        {
            // With TotalInputsDev at 2, idx 0 and 1 name the device inputs IN1 and IN2.
            if (idx < TotalInputsDev)
                return string.Format("IN{0}", idx + 1);

            // External inputs come in groups of 7 per expansion. For example, idx 2 gives EXP1
            // IN1, idx 8 gives EXP1 TAMPER (pin 6), and idx 9 gives EXP2 IN1.
            int pin = idx - TotalInputsDev;

            pin = pin % 7;   //通常付加数4パターンExt接続した時に判別合うように
            if (pin == 6)
            {
                return string.Format("TAMPER");
            }
            else
            {
                return string.Format("IN{0}", pin + 1);
            }
        }
        protected virtual string GetInputDevice(int idx)
        {
            if (idx < TotalInputsDev)
                return "DEV";

            // Uses the same grouping of 7. The 105 expansion inputs split into EXP1 through EXP15.
            int exp = idx - TotalInputsDev;
            // For example, idx 106 gives (106 - 2) / 7 = 14, so EXP15. This is the last valid
            // index, since TotalInputs is 107.
            return string.Format("EXP{0}", exp / 7 + 1);
        }
        public virtual int TotalInputs
        {
            // 2 + 105 = 107, so valid input indexes run from 0 to 106.
            get { return TotalInputsDev + TotalInputsExp; }
        }
        protected virtual int TotalInputsDev
        {
            get { return 2; }
        }
        public override int TotalBuses
        {
            // The value 1 drives the Modbus bus and RTU slave loops in InitConfig.
            get { return 1; }
        }

        #region Bridging
        /// <summary>
        /// From v45 the VLAN tables carry the extra CPU port column.
        /// </summary>
        protected bool UseCpuVlan
        {
            get
            {
                //v50 Vlan情報を変更できなくなるため、ただし+CPUは残す・設備提供後に確認
                if (this.Version >= 45)
                {
                    return true;
                }
                return false;
            }
        }
        #endregion
        #region Security

        /// <summary>
        /// 802.1x settings and per port auth traps exist only from v50.
        /// </summary>
        protected override bool HasDot1x
        {
            get
            {
                return this.Version >= 50;
            }
        }

        /// <summary>
        /// From v54 the port creators get initial priority enabled.
        /// </summary>
        protected override bool EnabledInitialPriority
        {
            get
            {
                if (this.Version >= 54)
                {
                    return true;
                }
                return false;
            }
        }

        //MACBウォッチドッグがある台

        public virtual bool IsMacbWatchdogSupported
        {
            get
            {
                if (this.Version >= 54)
                {
                    return true;
                }
                return false;
            }
        }
        #endregion

        protected virtual MultiEnums GetVlanMultiEnums()
        {
            string[] names = GetPortNames();

            // Every entry starts null. Only the column names are set here, one per port: 23 here
            // and 24 in the CPU variant below.
            MultiEnums m = new MultiEnums(new System.Enum[names.Length]);
            for (int i = 0; i < m.Count; i++)
            {
                m[i].Name = string.Format("{0}", names[i]);
            }
            return m;
        }

        protected virtual MultiEnums GetVlanMultiEnumsWithCpuPort()
        {
            string[] names = GetPortNamesWithCpuPort();

            MultiEnums m = new MultiEnums(new System.Enum[names.Length]);
            for (int i = 0; i < m.Count; i++)
            {
                m[i].Name = string.Format("{0}", names[i]);
            }
            return m;
        }

        #region Inputs
        protected int GetInputPin(int idx)
        {
            // Device inputs use idx itself as the pin, which is 0 or 1.
            if (idx < TotalInputsDev)
                return idx;

            // Pin number within the expansion, from 0 to 6. It must match the modulus used in
            // GetInputName.
            return (idx - TotalInputsDev) % 7;
        }
        protected int GetInputExp(int idx)
        {
            if (idx < TotalInputsDev)
                return 0;

            // Expansion numbers start at 1; 0 always means the device itself.
            return (idx - TotalInputsDev) / 7 + 1;
        }
        protected void AddInputs()
        {
            for (int i = 0; i < TotalInputs; i++)
            {
                // Makes 107 creators. For example, idx 9 gives exp (9 - 2) / 7 + 1 = 2 and pin 0,
                // so it is named IN1 on EXP2.
                CfgCreatorInputRingIo cc = new CfgCreatorInputRingIo(i, GetInputExp(i), GetInputPin(i));
                cc.PinName = GetInputName(i);
                cc.PinDevice = GetInputDevice(i);
                AddFromCreator(cc);
            }
            // The list is built after the loop, so it sees every input config just added.
            _inputs = new InputPinList(Configs);
        }
        protected virtual InputPinBaseConfig CreateInput(int idx)
        {
            // The index is ignored, and the result is always a ring IO input config, which
            // SetInputRW casts to.
            return new InputPinRingIoConfig();
        }
        protected virtual void SetInputRW(InputPinBaseConfig c, int idx)
        {
            // The cast requires the config made by CreateInput. Any other input type throws here.
            InputPinRingIoConfig c2 = (InputPinRingIoConfig)c;
            // All three settings are bound using the same expansion and pin from GetInputExp and
            // GetInputPin, so the binding follows the same grouping of 7 as the pin names.
            SetCfgRW(() => c2.Description, new PgmPinDescription(0, GetInputExp(idx), GetInputPin(idx), 0x4c));
            SetCfgRW(() => c2.Negation, new PgmInputConfig(0, GetInputExp(idx), GetInputPin(idx), 0x40));
            SetCfgRW(() => c2.PulseDurationMin, new PgmInputConfig(1, GetInputExp(idx), GetInputPin(idx), 0x40));
        }
        public InputPinList Inputs
        {
            get { return _inputs; }
        }
        #endregion

        #region Outputs
        protected void AddOutputCfg(OutputPinBaseConfig c, int idx)
        {
            // Labels come from idx before AddCfg, the same order as for inputs.
            c.Index = idx;
            c.PinName = GetOutputName(idx);
            c.PinDevice = GetOutputDevice(idx);
            AddCfg(c);
        }
        protected virtual string GetOutputName(int idx)
        {
            if (idx < TotalOutputsDev)
                return string.Format("OUT{0}", idx + 1);

            // External outputs come in groups of 6 per expansion. With one device output, idx 1
            // gives EXP1 OUT1 and idx 7 gives EXP2 OUT1.
            int reidx = idx - TotalOutputsDev;
            return string.Format("OUT{0}", reidx % 6 + 1);
        }
        protected virtual string GetOutputDevice(int idx)
        {
            if (idx < TotalOutputsDev)
                return "DEV";

            // The 90 expansion outputs split into EXP1 through EXP15.
            int exp = idx - TotalOutputsDev;
            // For example, idx 90 gives (90 - 1) / 6 = 14, so EXP15. This is the last valid index,
            // since TotalOutputs is 91.
            return string.Format("EXP{0}", exp / 6 + 1);
        }
        public virtual int TotalOutputs
        {
            // 1 + 90 = 91, so valid output indexes run from 0 to 90.
            get { return TotalOutputsDev + TotalOutputsExp; }
        }
        protected virtual int TotalOutputsDev
        {
            get { return 1; }
        }
        protected int GetOutputPin(int idx)
        {
            if (idx < TotalOutputsDev)
                return idx;

            // Pin within the expansion, from 0 to 5. For example, idx 7 gives pin 0 here and exp 2
            // from GetOutputExp.
            return (idx - TotalOutputsDev) % 6;
        }
        protected int GetOutputExp(int idx)
        {
            if (idx < TotalOutputsDev)
                return 0;

            return (idx - TotalOutputsDev) / 6 + 1;
        }
        protected void AddOutputs()
        {
            for (int i = 0; i < TotalOutputs; i++)
            {
                // Makes 91 creators, then builds the output list from Configs once all of them are
                // present.
                CfgCreatorOutputRingIo cc = new CfgCreatorOutputRingIo(i, GetOutputExp(i), GetOutputPin(i));
                cc.PinName = GetOutputName(i);
                cc.PinDevice = GetOutputDevice(i);
                AddFromCreator(cc);
            }
            _outputs = new OutputPinList(Configs);
        }
        protected virtual OutputPinBaseConfig CreateOutput(int idx)
        {
            return new OutputPinRingIoConfig();
        }
        protected virtual void SetOutputRW(OutputPinBaseConfig c, int idx)
        {
            // Same rule as for inputs: only configs from CreateOutput are accepted.
            OutputPinRingIoConfig c2 = (OutputPinRingIoConfig)c;
            // All five settings share the expansion and pin. Negation, ValueOverride and Override
            // differ only by 0, 1 and 2 in the fourth argument, and PulseDuration uses 1 as its
            // first argument.
            SetCfgRW(() => c2.Description, new PgmPinDescription(1, GetOutputExp(idx), GetOutputPin(idx), 0x4c));
            SetCfgRW(() => c2.Negation, new PgmOutputConfig(0, GetOutputExp(idx), GetOutputPin(idx), 0, 0x42));
            SetCfgRW(() => c2.ValueOverride, new PgmOutputConfig(0, GetOutputExp(idx), GetOutputPin(idx), 1, 0x42));
            SetCfgRW(() => c2.Override, new PgmOutputConfig(0, GetOutputExp(idx), GetOutputPin(idx), 2, 0x42));
            SetCfgRW(() => c2.PulseDuration, new PgmOutputConfig(1, GetOutputExp(idx), GetOutputPin(idx), 0, 0x42));
        }
        public OutputPinList Outputs
        {
            get { return _outputs; }
        }
        #endregion

        #region Remap
        protected void AddRemapCfg(RemapRingIoConfig c, int idx)
        {
            c.Index = idx;
            c.PinName = GetRemapName(idx);
            c.PinDevice = GetRemapDevice(idx);
            // The templates give 8 segment columns, 16 output device columns and 6 output pin
            // columns.
            c.SetTemplate(() => c.InputSegments, GetInputSegmentsMultiBools());
            c.SetTemplate(() => c.OutputDevices, GetOutputDevicesMultiBools());
            c.SetTemplate(() => c.OutputPins, GetOutputPinsMultiBools());
            AddCfg(c);
        }
        protected virtual string GetRemapName(int idx)
        {
            if (idx < TotalRemapDev)
            {
                switch (idx)
                {
                    case 0:
                        return string.Format("IN1");
                    case 1:
                        return string.Format("IN2");
                    default:
                        return string.Format("IN{0}", idx + 1);
                }
            }
            else
            {
                // Remap rows come in groups of 8 per expansion: pins 0-5 are IN1-IN6, pin 6 is
                // TAMPER and pin 7 is ACTIVE. With 2 device rows, idx 8 gives EXP1 TAMPER and idx
                // 10 gives EXP2 IN1.
                int pin = idx - TotalRemapDev;
                pin = pin % 8;						//通常付加数4パターンExt接続した時に判別合うように
                switch (pin)
                {
                    case 6:
                        return string.Format("TAMPER");
                    case 7:
                        return string.Format("ACTIVE");
                    default:
                        return string.Format("IN{0}", pin + 1);
                }
            }
        }
        protected virtual string GetRemapDevice(int idx)
        {
            if (idx < TotalRemapDev)
                return "DEV";

            // The 120 expansion remap rows split into EXP1 through EXP15.
            int exp = idx - TotalRemapDev;
            // For example, idx 121 gives (121 - 2) / 8 = 14, so EXP15. This is the last valid
            // index, since TotalRemap is 122.
            return string.Format("EXP{0}", exp / 8 + 1);
        }
        public virtual int TotalRemap
        {
            // 2 + 120 = 122, so valid remap indexes run from 0 to 121.
            get { return TotalRemapDev + TotalRemapExp; }
        }
        protected int GetRemapPin(int idx)
        {
            if (idx < TotalRemapDev)
                return idx;

            // Pin within the expansion, from 0 to 7. For example, idx 10 gives pin 0 and exp 2.
            return (idx - TotalRemapDev) % 8;
        }
        protected int GetRemapExp(int idx)
        {
            if (idx < TotalRemapDev)
                return 0;

            return (idx - TotalRemapDev) / 8 + 1;
        }
        protected void AddRemap()
        {
            for (int i = 0; i < TotalRemap; i++)
            {
                // Makes 122 creators, each carrying the expansion and pin derived from its index.
                CfgCreatorRemapRinIo2 cc = new CfgCreatorRemapRinIo2(i, GetRemapExp(i), GetRemapPin(i));
                cc.PinName = GetRemapName(i);
                cc.PinDevice = GetRemapDevice(i);
                AddFromCreator(cc);
            }
            // Templates are set on all remap configs present, not only the ones just created.
            foreach (BaseConfig c in Configs)
            {
                if (c is RemapRingIo2Config)
                {
                    RemapRingIo2Config c2 = (RemapRingIo2Config)c;
                    c2.SetTemplate(() => c2.InputSegments, GetInputSegmentsMultiBools());
                    c2.SetTemplate(() => c2.OutputDevices, GetOutputDevicesMultiBools());
                    c2.SetTemplate(() => c2.OutputPins, GetOutputPinsMultiBools());
                }
            }
            _remap = new RemapList(Configs);
        }
        protected virtual RemapRingIoConfig CreateRemap(int idx)
        {
            return new RemapRingIoConfig();
        }
        protected virtual void SetRemapRW(RemapRingIoConfig c, int idx)
        {
            // All five fields share the expansion and pin and differ only by the third argument,
            // which runs from 0 to 4.
            SetCfgRW(() => c.OutputDevices, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 0, 0x44));
            SetCfgRW(() => c.OutputPins, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 1, 0x44));
            SetCfgRW(() => c.Negation, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 2, 0x44));
            SetCfgRW(() => c.Mode, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 3, 0x44));
            SetCfgRW(() => c.InputSegments, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 4, 0x44));
        }
        public RemapList Remap
        {
            get { return _remap; }
        }
        #endregion

        #region Segments
        protected void AddSegmentCfg(SegmentRingIoConfig c, int idx)
        {
            c.Index = idx;
            c.PinName = GetSegmentName(idx);
            c.PinDevice = GetSegmentDevice(idx);
            c.SetTemplate(() => c.OutputDevices, GetOutputDevicesMultiBools());
            c.SetTemplate(() => c.OutputPins, GetOutputPinsMultiBools());
            this.AddCfg(c);
        }
        protected virtual string GetSegmentName(int idx)
        {
            // Segments have no pin name on this model. The device label DEV plus the index
            // identifies them.
            return "";
        }
        protected virtual string GetSegmentDevice(int idx)
        {
            // Device labels run from DEV0 to DEV7 for the eight segments.
            return string.Format("DEV{0}", idx);
        }
        public virtual int TotalSegments
        {
            get { return 8; }
        }
        protected void AddSegments()
        {
            // TotalSegments is 8, so segment indexes run from 0 to 7.
            for (int i = 0; i < TotalSegments; i++)
            {
                CfgCreatorSegment cc = new CfgCreatorSegment(i);
                AddFromCreator(cc);
            }
            // Names and templates are reapplied to every segment config, including any that
            // existed before this call.
            foreach (BaseConfig c in Configs)
            {
                if (c is SegmentRingIoConfig)
                {
                    SegmentRingIoConfig c2 = (SegmentRingIoConfig)c;
                    c2.PinName = GetSegmentName(c2.Index);
                    c2.PinDevice = GetSegmentDevice(c2.Index);
                    c2.SetTemplate(() => c2.OutputDevices, GetOutputDevicesMultiBools());
                    c2.SetTemplate(() => c2.OutputPins, GetOutputPinsMultiBools());
                }
            }
            _segments = new SegmentList(Configs);
        }

        protected void AddRstpPorts()
        {
            // One RSTP topology entry is made per port ATU config, named by position in
            // pp_PortNames. The count must not exceed the 23 port names, and the name cache must
            // already be filled.
            var l = Configs.OfType<PortAtuBaseConfig>();
            // l is a deferred query over Configs, so Count() re-counts PortAtuBaseConfig entries
            // on every pass, while topology entries are being added. Any index of 23 or more would
            // throw IndexOutOfRangeException on pp_PortNames.
            for (int i = 0; i < l.Count(); i++)
            {
                CfgCreatorTopology cc = new CfgCreatorTopology(i, pp_PortNames[i]);
                AddFromCreator(cc);
            }
        }

        public SegmentList Segments
        {
            get { return _segments; }
        }

        /// <summary>
        /// Without a connection there is nothing to cache. Otherwise the cache list is cleared
        /// before the one PHY cache is added, so repeated calls never stack entries.
        /// </summary>
        protected override void InstallCacheCon()
        {
            if (this.Con == null)
            {
                return;
            }
            this.Con.ClearCacheList();
            this.Con.AddCacheList(new Phy6SCacheCon());
        }

        #endregion

        #region IpWatchdog
        public IpWatchList IpWatch
        {
            // AddExtension reads this list for its trap count. It is null until InitConfig reaches
            // the watchdog step.
            get { return _ipWatch; }
        }
        #endregion

        public TopologyRstpPortListConfig RstpPorts
        {
            get
            {
                // Null below v42, where InitConfig never builds the RSTP port list.
                return _rstpPorts;
            }
        }
    }
}
