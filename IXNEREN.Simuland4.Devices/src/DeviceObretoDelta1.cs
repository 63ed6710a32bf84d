/*
 * Builds the configuration set of a simulated single-bus device and of the variants derived from
 * it, picking each config creator by the Version value. InitConfig extends the base set, swaps out
 * one base entry, builds the IP watch list from Configs, and ends by calling the virtual
 * AddExtension. AddExtension adds traps, remap rows, cameras, MIOS, TCP patterns, router-agent,
 * data-logger and Modbus entries. Counts such as inputs, cameras, remap rows and buses come from
 * virtual properties, so subclasses change the set by overriding a property or by calling
 * base.AddExtension and appending. Order matters, because several steps inspect what earlier steps
 * put into Configs.
 */
using System.Collections.Generic;
using System.Linq;


namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Besides the config set, this class exposes the IP watch list through IIpWatchList and a
    /// fixed one-port list through IPortsList.
    /// </summary>
    public class DeviceObretoDelta1 : DeviceIxnerenIp, IIpWatchList, IPortsList
    {
        #region Configs

        /// <summary>
        /// Built from Configs inside InitConfig, after the 32 IP-watch creators are added, and null
        /// until then. IpWatch and the IP watchdog trap loop in AddExtension both depend on that
        /// order.
        /// </summary>
        IpWatchList _ipWatch;

        #endregion

        #region Ctors

        #region Default Ctor

        /// <summary>
        /// All four constructors pass their arguments straight to DeviceIxnerenIp. This class sets
        /// none of its own state until InitConfig.
        /// </summary>
        public DeviceObretoDelta1()
            : base()
        {
            // empty:
        }

        #endregion

        #region Factory Template Ctor

        public DeviceObretoDelta1(int v)
            : base(v)
        {
            // empty:
        }

        #endregion

        #region PortToUse / Address Ctor

        public DeviceObretoDelta1(int v, string con)
            : base(v, con)
        {
			// empty:
        }

        #endregion

        #region Connection Ctor

        /// <summary>
        /// Primary Constructor, pass a connection
        /// </summary>
        /// <param name="con"></param>
        public DeviceObretoDelta1(int v, Connection con)
			: base(v, con)
        {
            // empty:
        }

        #endregion

        #endregion

        #region Methods

        protected override void InitConfig()
        {
            // base.InitConfig runs first so the base entries exist, because the step below removes
            // one of them. Each later creator is then passed to AddFromCreator in turn.
            base.InitConfig();

            #region Basic

            var cfgCreatorSupplyPriSec = new CfgCreatorSupplyPriSec();
            AddFromCreator(cfgCreatorSupplyPriSec);

            // Single throws unless exactly one TemperatureBaseStatus is present, so this step
            // relies on base.InitConfig having added one and only one. From Version 21,
            // CfgCreatorTemperatureBoardV60 is added after the removal; below 21 nothing is added
            // in its place.
            Configs.Remove(Configs.OfType<TemperatureBaseStatus>().Single());

            if (Version >= 21)
            {
                var cfgCreatorTemperatureBoardV60 = new CfgCreatorTemperatureBoardV60();
                AddFromCreator(cfgCreatorTemperatureBoardV60);
            }

            var cfgCreatorDnsIxneren = new CfgCreatorDnsIxneren();
            AddFromCreator(cfgCreatorDnsIxneren);

            var cfgCreatorSnmp = new CfgCreatorSnmp(); // nesmi byt na zacatku!
            AddFromCreator(cfgCreatorSnmp);

            // Adds 32 IP-watch switch creators, indices 0 to 31, each given false and an empty
            // string.
            for (int i = 0; i < 32; ++i)
            {
                string s = "";
                var CfgCreatorIpWatchSwitch = new CfgCreatorIpWatchSwitch(i, false, s);
                AddFromCreator(CfgCreatorIpWatchSwitch);
            }
            // The list is made only now so that it is built from a Configs that already holds the
            // IP-watch entries. The loop below then reads each entry once through the indexer and
            // discards the value.
            _ipWatch = new IpWatchList(this.Configs);
            for (int i = 0; i < IpWatch.Count; ++i)
            {
                _ = IpWatch[i];
            }

            // SNTP creator by version: 17 and up gets V51, anything lower gets V49.
            if (Version >= 17)
            {
                var cfgCreatorSntpV51 = new CfgCreatorSntpV51();
                AddFromCreator(cfgCreatorSntpV51);
            }
            else
            {
                var cfgCreatorSntpV49 = new CfgCreatorSntpV49();
                AddFromCreator(cfgCreatorSntpV49);
            }

            // Version 12 and up takes CfgCreatorSmtpV12 with 5 as its argument; only versions
            // below 12 take CfgCreatorSmtpV28.
            if (Version >= 12)
            {
                var cfgCreatorSmtpV12 = new CfgCreatorSmtpV12(5);
                AddFromCreator(cfgCreatorSmtpV12);
            }
            else
            {
                var cfgCreatorSmtpV28 = new CfgCreatorSmtpV28();
                AddFromCreator(cfgCreatorSmtpV28);
            }

            // SmtpTemplates is 0 below Version 22, so template entries exist only from 22 on.
            // There are then 16 or 8 of them, depending on the exact runtime type.
            if (SmtpTemplates > 0)
            {
                var cfgCreatorSmtpTemplatesV01 = new CfgCreatorSmtpTemplatesV01(SmtpTemplates);
                AddFromCreator(cfgCreatorSmtpTemplatesV01);
            }

            // Adds the bus entry for index 0: BusObretoV14(0) from Version 17, SwitchEV50 for 13
            // to 16, and SwitchEV41 below 13. Derived classes add their further bus entries after
            // this, in their own InitConfig.
            if (Version >= 17)
            {
                var cfgCreatorBusObretoV14 = new CfgCreatorBusObretoV14(0);
                AddFromCreator(cfgCreatorBusObretoV14);
            }
            else if (Version >= 13)
            {
                var cfgCreatorBusSwitchEV50 = new CfgCreatorBusSwitchEV50();
                AddFromCreator(cfgCreatorBusSwitchEV50);
            }
            else
            {
                var cfgCreatorBusSwitchEV41 = new CfgCreatorBusSwitchEV41();
                AddFromCreator(cfgCreatorBusSwitchEV41);
            }

            // From Version 20 the ethernet part is a bus entry for index 0 plus the I/O switch
            // entry; below 20 it is the single BusIoV41 creator. DeviceObretoDelta2 and
            // DeviceObretoDelta3 later add to or replace what is chosen here.
            if (Version >= 20)
            {
                var cfgCreatorEthernetBusObretoV20 = new CfgCreatorEthernetBusObretoV20(0);
                AddFromCreator(cfgCreatorEthernetBusObretoV20);
                
                var cfgCreatorEthernetSwitchIoV54SNMP = new CfgCreatorEthernetSwitchIoV54SNMP();
                AddFromCreator(cfgCreatorEthernetSwitchIoV54SNMP);
            }
            else
            {
                var cfgCreatorEthernetSwitchBusIoV41 = new CfgCreatorEthernetSwitchBusIoV41();
                AddFromCreator(cfgCreatorEthernetSwitchBusIoV41);
            }

            // Runs last, after every basic entry, so overrides of AddExtension and the checks
            // inside it see the complete basic set. In derived classes, this also means the
            // extension runs before the derived InitConfig makes its own additions.
            AddExtension();
            #endregion
        }


        #region Config Virtual Methods

        /// <summary>
        /// Method where you can add more config, called at end of InitConfigs.
        /// </summary>
        protected virtual void AddExtension()
        {
            #region Traps

            for (int i = 0; i < 5; ++i)
            {
                var cfgCreatorTrapDst = new CfgCreatorTrapDst(i, string.Format("Line {0}", i + 1));
                AddFromCreator(cfgCreatorTrapDst);
            }

            {
                // Digital-input, alarm, output and matching trap entries each get one creator per
                // channel. Their counts follow TotalInputsDev and TotalOutputsDev: 4 inputs and 2
                // outputs here, and 4 outputs in DeviceObretoDelta2. Names come from GetInputName
                // and GetOutputName, so index 0 becomes IN1 or OUT1.
                for (int i = 0; i < TotalInputsDev; ++i)
                {
                    var cfgCreatorDigin = new CfgCreatorDigin(i, GetInputName(i));
                    AddFromCreator(cfgCreatorDigin);
                }
            }

            {
                for (int i = 0; i < TotalInputsDev; ++i)
                {
                    // Alarm entries are named by position only (index 0 gives ALARM1), not by
                    // GetInputName, so overriding input names does not rename them.
                    var cfgCreatorEzs = new CfgCreatorEzs(i, string.Format("ALARM{0}", i + 1));
                    AddFromCreator(cfgCreatorEzs);
                }
            }

            {
                for (int i = 0; i < TotalOutputsDev; ++i)
                {
                    var cfgCreatorDigout = new CfgCreatorDigout(i, GetOutputName(i));
                    AddFromCreator(cfgCreatorDigout);
                }
            }

            {
                for (int i = 0; i < TotalInputsDev; ++i)
                {
                    var cfgCreatorTrapDigin = new CfgCreatorTrapDigin(i, GetInputName(i));
                    AddFromCreator(cfgCreatorTrapDigin);
                }
            }

            {
                for (int i = 0; i < TotalInputsDev; ++i)
                {
                    var cfgCreatorTrapEzsinAll = new CfgCreatorTrapEzsinAll(i, string.Format("ALARM{0}", i + 1));
                    AddFromCreator(cfgCreatorTrapEzsinAll);
                }
            }

            {
                // One watchdog trap per IP watch entry. IpWatch was built in InitConfig before
                // this runs, so Count reflects the watch entries added there.
                for (int i = 0; i < IpWatch.Count; ++i)
                {
                    var cfgCreatorTrapIpWatch = new CfgCreatorTrapIpWatch(i, string.Format("IP Watchdog {0}", i + 1));
                    AddFromCreator(cfgCreatorTrapIpWatch);
                }
            }

            {
                var cfgCreatorTrapBoardV49 = new CfgCreatorTrapBoardV49();
                AddFromCreator(cfgCreatorTrapBoardV49);
            }

            // From Version 13 there is a trap for bus 1. A second bus trap is added only when the
            // runtime object is a DeviceObretoDelta2 or derives from it, so DeviceObretoDelta3,
            // which is not one, gets a single bus trap.
            if (Version >= 13)
            {
                var cfgCreatorTrapBus = new CfgCreatorTrapBus(0, string.Format("BUS {0}", 1));
                AddFromCreator(cfgCreatorTrapBus);

                if (this is DeviceObretoDelta2)
                {
                    cfgCreatorTrapBus = new CfgCreatorTrapBus(1, string.Format("BUS {0}", 2));
                    AddFromCreator(cfgCreatorTrapBus);
                }
            }

            #endregion

            #region Remap

            // Each row uses the Maxi creator when RemapRows exceeds 128 or the object is a
            // DeviceObretoDelta3Peridect. With the default 64 rows, every row uses
            // CfgCreatorRemap2. At 512 (ElFar, Redwall, PeridectPlus) or 256 (Mamba), every row is
            // Maxi. At 128 (Sick) the count is not above 128, so rows stay Remap2.
            for (int i = 0; i < RemapRows; ++i)
            {
                if (RemapRows > 128 || this is DeviceObretoDelta3Peridect)
                {
                    var cfgCreatorRemap2Maxi = new CfgCreatorRemap2Maxi(i, string.Format("Row {0}", i + 1));
                    AddFromCreator(cfgCreatorRemap2Maxi);
                }
                else
                {
                    var cfgCreatorRemap2 = new CfgCreatorRemap2(i, string.Format("Row {0}", i + 1));
                    AddFromCreator(cfgCreatorRemap2);
                }
            }

            #endregion

            #region Cameraes

            // One camera creator per camera, chosen by Version: V4SNMP from 22, V3SNMP at 21,
            // V2SNMP for 18 to 20, and the plain creator below 18. CamCount is 8 unless
            // overridden; several variants set it to 32.
            for (int i = 0; i < CamCount; ++i)
            {
                if (Version >= 22)
                {
                    var cfgCreatorCamV4SNMP = new CfgCreatorCamV4SNMP(i, string.Format("Camera {0}", i + 1));
                    AddFromCreator(cfgCreatorCamV4SNMP);
                }
                else if (Version >= 21)
                {
                    var cfgCreatorCamV3SNMP = new CfgCreatorCamV3SNMP(i, string.Format("Camera {0}", i + 1));
                    AddFromCreator(cfgCreatorCamV3SNMP);
                }
                else if (Version >= 18)
                {
                    var cfgCreatorCamV2SNMP = new CfgCreatorCamV2SNMP(i, string.Format("Camera {0}", i + 1));
                    AddFromCreator(cfgCreatorCamV2SNMP);
                }
                else
                {
                    var cfgCreatorCam = new CfgCreatorCam(i, string.Format("Camera {0}", i + 1));
                    AddFromCreator(cfgCreatorCam);
                }
            }

            // Sixteen camera text entries regardless of CamCount, using the SNMP variant from
            // Version 18.
            for (int i = 0; i < 16; ++i)
            {
                CfgCreator cfgCreatorCamText;
                if (Version >= 18)
                {
                    cfgCreatorCamText = new CfgCreatorCamTextSNMP(i, string.Format("Text {0}", i + 1));
                }
                else
                {
                    cfgCreatorCamText = new CfgCreatorCamText(i, string.Format("Text {0}", i + 1));
                }

                AddFromCreator(cfgCreatorCamText);
            }

            // There are CamCustomURLsCount commands (8 by default, 16 in PeridectPlus). The
            // creator is SNMP mode from Version 18, mode for 14 to 17, and plain below 14.
            for (int i = 0; i < CamCustomURLsCount; ++i)
            {
                CfgCreator cfgCreatorCamUrl;
                if (Version >= 18)
                {
                    cfgCreatorCamUrl = new CfgCreatorCamUrlModeSNMP(i, string.Format("Command {0}", i + 1));
                }
                else if (Version >= 14)
                {
                    cfgCreatorCamUrl = new CfgCreatorCamUrlMode(i, string.Format("Command {0}", i + 1));
                }
                else
                {
                    cfgCreatorCamUrl = new CfgCreatorCamUrl(i, string.Format("Command {0}", i + 1));
                }
                AddFromCreator(cfgCreatorCamUrl);
            }

            #endregion

            #region Syslog

                    // Syslog is added before MIOS because the MIOS V50 creator below is told
                    // whether any SyslogBaseConfig is already in Configs.
                    if (Version >= 13)
                    {
                        var cfgCreatorSyslogV01 = new CfgCreatorSyslogV01();
                        AddFromCreator(cfgCreatorSyslogV01);
                    }

            #endregion

            #region MIOS

                    // Version 13 and up uses MiosV50 with true, false and the syslog flag;
                    // DeviceObretoDelta2 later swaps it for one built with false, true. Lower
                    // versions get MiosV04.
                    if (Version >= 13)
                    {
                        var cfgCreatorMiosV50 = new CfgCreatorMiosV50(true, false, Configs.OfType<SyslogBaseConfig>().Count() > 0);
                        AddFromCreator(cfgCreatorMiosV50);
                    }
            else
            {
                var cfgCreatorMiosV04 = new CfgCreatorMiosV04();
                AddFromCreator(cfgCreatorMiosV04);
            }

            // The MIOS device entry and 32 event slots, Slot 1 to Slot 32, are added for every
            // version.
            var cfgCreatorMiosDevices = new CfgCreatorMiosDevices();
                    AddFromCreator(cfgCreatorMiosDevices);

                    for (int i = 0; i < 32; ++i)
                    {
                        var cfgCreatorMiosEvent = new CfgCreatorMiosEvent(i, string.Format("Slot {0}", i + 1));
                        AddFromCreator(cfgCreatorMiosEvent);
                    }

                    // The action table has 32 slots, or 64 from Version 21.
                    var numberOfActionsTable = 32;
                    if (Version >= 21)
                        numberOfActionsTable = 64;
                    for (int i = 0; i <  numberOfActionsTable; ++i)
                    {
                        var cfgCreatorMiosAction = new CfgCreatorMiosAction(i, string.Format("Slot {0}", i + 1));
                        AddFromCreator(cfgCreatorMiosAction);
                    }

                    #endregion

            #region TCP Connection Events

            // From Version 20, pattern count and length come from virtual properties. For the four
            // exact types listed there, Version 22 gives 16 V03 patterns (length 128); otherwise
            // it gives 8 V02 patterns (length 32). A length other than 128 or 32 adds nothing.
            // Versions 12 to 19 get 8 V01 patterns, and below 12 there are none.
            if (Version >= 20)
            {
                for (int i = 0; i < TcpConnPatternsCount; i++)
                {
                    if (TcpConnPatternsLength == 128)
                    {
                        var cfgCreatorTcpConnEventsV03 = new CfgCreatorTcpConnEventsV03(i, "Global", string.Format("Pattern {0}", i + 1));
                        AddFromCreator(cfgCreatorTcpConnEventsV03);
                    }
                    else if (TcpConnPatternsLength == 32)
                    {
                        var cfgCreatorTcpConnEventsV02 = new CfgCreatorTcpConnEventsV02(i, "Global", string.Format("Pattern {0}", i + 1));
                        AddFromCreator(cfgCreatorTcpConnEventsV02);
                    }
                }
            }
            else if (Version >= 12)
            {
                for (int i = 0; i < 8; ++i)
                {
                    var cfgCreatorTcpConnEventsV01 = new CfgCreatorTcpConnEventsV01(i, "Global", string.Format("Pattern {0}", i + 1));
                    AddFromCreator(cfgCreatorTcpConnEventsV01);
                }
            }
            #endregion

            #region Router Agent IP

                    // From Version 13, each of five passes adds a router-agent slot, Slot 1 to
                    // Slot 5. Before that, if an IpIxnerenConfig is present, it is removed and a
                    // CfgCreatorIpIxnerenV50 is added. SingleOrDefault throws if more than one
                    // IpIxnerenConfig is present.
                    if (Version >= 13)
                    {
                        for (var i = 0; i < 5; ++i)
                        {
                            if (Configs.OfType<IpIxnerenConfig>().Count() > 0)
                            {
                                Configs.Remove(Configs.OfType<IpIxnerenConfig>().SingleOrDefault());
                                var cfgCreatorIpIxnerenV50 = new CfgCreatorIpIxnerenV50();
                                AddFromCreator(cfgCreatorIpIxnerenV50);
                            }

                            var cfgCreatorRaIpV01 = new CfgCreatorRAIpV01(i, string.Format("Slot {0}", i + 1));
                            AddFromCreator(cfgCreatorRaIpV01);
                        }
                    }

            #endregion

            #region Data Logger

                    // From Version 17: 8 data-logger keys, each created with 4 and 4, then 4
                    // servers and 4 URL commands.
                    if (Version >= 17)
                    {
                        for (int i = 0; i < 8; i++)
                        {
                            var cfgCreatorDataLoggerKey = new CfgCreatorDataLoggerKey(i, $"Key {i + 1}", 4, 4);
                            AddFromCreator(cfgCreatorDataLoggerKey);
                        }

                        for (int i = 0; i < 4; i++)
                        {
                            var cfgCreatorDataLoggerServer = new CfgCreatorDataLoggerServer(i, $"Server {i + 1}");
                            AddFromCreator(cfgCreatorDataLoggerServer);
                        }

                        for (int i = 0; i < 4; i++)
                        {
                            var cfgCreatorDataLoggerUrlMode = new CfgCreatorDataLoggerUrlMode(i, $"Command {i + 1}");
                            AddFromCreator(cfgCreatorDataLoggerUrlMode);
                        }
                    }

            #endregion

            #region Modbus

            // From Version 20: one TCP slave, then one bus entry and one RTU slave entry per
            // TotalBuses (1 here, 2 in DeviceObretoDelta2, 3 in DeviceObretoDelta3). These are
            // followed by ModbusSlaves slaves (16 from Version 22, else 8), 64 registers and 64
            // slots.
            if (Version >= 20)
            {
                var cfgCreatorModbusTcpSlave = new CfgCreatorModbusTcpSlave();
                AddFromCreator(cfgCreatorModbusTcpSlave);

                for (int i = 0; i < TotalBuses; i++)
                {
                    var cfgCreatorModbusBus = new CfgCreatorModbusBus(i, string.Format("Bus {0}", i + 1));
                    AddFromCreator(cfgCreatorModbusBus);
                }

                for (int i = 0; i < TotalBuses; i++)
                {
                    var cfgCreatorModbusRtuSlave = new CfgCreatorModbusRtuSlave(i, string.Format("Bus {0}", i + 1));
                    AddFromCreator(cfgCreatorModbusRtuSlave);
                }

                for (int i = 0; i < ModbusSlaves; i++)
                {
                    var cfgCreatorModbusSlave = new CfgCreatorModbusSlave(i, string.Format("Slave {0}", i + 1));
                    AddFromCreator(cfgCreatorModbusSlave);
                }

                for (int i = 0; i < 64; i++)
                {
                    var cfgCreatorModbusRegister = new CfgCreatorModbusRegister(i, string.Format("Register {0}", i + 1));
                    AddFromCreator(cfgCreatorModbusRegister);
                }

                for (int i = 0; i < 64; i++)
                {
                    var cfgCreatorModbusSlot = new CfgCreatorModbusSlot(i, string.Format("Slot {0}", i + 1));
                    AddFromCreator(cfgCreatorModbusSlot);
                }
            }

            #endregion
        }

        #endregion
        #endregion

        #region Properties

        #region Overriden from Device

        /// <summary>
        /// One bus for this class. It is read virtually by the Modbus loops and by the Mamba app
        /// creator, so overrides change those counts.
        /// </summary>
        public override int TotalBuses
        {
            get { return 1; }
        }

        #endregion

        #region Internal / Private / Protected

        /// <summary>
        /// The channel counts drive the per-channel loops in AddExtension; derived classes override
        /// them to resize those tables.
        /// </summary>
        protected virtual int TotalInputsDev
        {
            get { return 4; }
        }

        protected virtual int TotalOutputsDev
        {
            get { return 2; }
        }

        protected virtual int CamCount
        {
            get { return 8; }
        }

        protected virtual int CamCustomURLsCount
        {
            get { return 8; }
        }

        /// <summary>
        /// Returns 16 only when Version is 22 or more and the runtime type is exactly one of the
        /// four listed classes. GetType().Equals does not match subclasses, so, for example,
        /// DeviceObretoDelta1Sick at Version 22 gets 8.
        /// </summary>
        protected virtual int TcpConnPatternsCount
        {
            get
            {
                if (Version >= 22 &&
                (
                   GetType().Equals(typeof(DeviceObretoDelta1))
                || GetType().Equals(typeof(DeviceObretoDelta2))
                || GetType().Equals(typeof(DeviceObretoDelta3))
                || GetType().Equals(typeof(DeviceObretoDeltaVoIP))
                )
                )
                {
                    return 16;
                }
                return 8;
            }
        }

        /// <summary>
        /// Same test as TcpConnPatternsCount; the result, 128 or 32, picks the V03 or V02 creator
        /// in AddExtension.
        /// </summary>
        protected virtual int TcpConnPatternsLength
        {
            get
            {
                if (Version >= 22 &&
                (
                   GetType().Equals(typeof(DeviceObretoDelta1))
                || GetType().Equals(typeof(DeviceObretoDelta2))
                || GetType().Equals(typeof(DeviceObretoDelta3))
                || GetType().Equals(typeof(DeviceObretoDeltaVoIP))
                )
                )
                {
                    return 128;
                }
                return 32;
            }
        }

        protected virtual int ModbusSlaves
        {
            get
            {
                if (Version >= 22) 
                    return 16;
                return 8;
            }
        }

        /// <summary>
        /// Below Version 22 this returns 0, which skips the template creator. From 22 it returns 16
        /// for the four exact types and 8 for any other, including their subclasses.
        /// </summary>
        protected virtual int SmtpTemplates
        {
            get
            {
                if (Version >= 22)
                {
                    if (GetType().Equals(typeof(DeviceObretoDelta1))
                        || GetType().Equals(typeof(DeviceObretoDelta2))
                        || GetType().Equals(typeof(DeviceObretoDelta3))
                        || GetType().Equals(typeof(DeviceObretoDeltaVoIP)))
                        return 16;
                    return 8;
                }
                
                return 0; // Version < 22;
            }
        }

        protected virtual int RemapRows
        {
            get { return 64; }
        }

        /// <summary>
        /// The index is zero-based and the names are one-based, so index 0 gives IN1.
        /// </summary>
        protected virtual string GetInputName(int idx)
        {
            return string.Format("IN{0}", idx + 1);
        }

        protected virtual string GetOutputName(int idx)
        {
            return string.Format("OUT{0}", idx + 1);
        }

        #endregion
        #endregion

        #region Ext Interfaces

        #region IIpWatch

        /// <summary>
        /// Returns the list built in InitConfig, or null before InitConfig has run.
        /// </summary>
        public IpWatchList IpWatch
        {
            get { return _ipWatch; }
        }

        #endregion

        #region IPortsList

        /// <summary>
        /// One port, named LAN.
        /// </summary>
        public string[] PortNamesPublic
        {
            get
            {
                return new string[] { "LAN" };
            }
        }


        /// <summary>
        /// Each read builds a new PortsList from PortNamesPublic, so callers get separate
        /// instances.
        /// </summary>
        public PortsList Ports
        {
            get
            {
                return new PortsList(PortNamesPublic);
            }
        }

        #endregion

        #endregion
    }
}
