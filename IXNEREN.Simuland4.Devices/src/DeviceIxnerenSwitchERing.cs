/*
 * Builds the configuration list of an abstract E-Ring switch and exposes typed views of it.
 * InitConfig runs the base setup first, adds ring I/O entries unless NewRemap is set, then chooses
 * Ethernet, supply and dynamic MAC creators by Version and UseUNI, adds static MAC entries, and
 * adds Modbus entries on extended-RAM devices. Each Add method passes creators to AddFromCreator,
 * scans Configs to set templates or names on the resulting configs, and then wraps Configs in a
 * typed list. The index helpers share one layout: the device's own pins come first, followed by
 * fixed-size blocks per expansion (7 inputs, 6 outputs, 8 remap entries), 15 expansions by
 * default. Ring and topology views are derived on demand from RingConfig and TopologyMode.
 */
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Classe abstrata de dispositivo: Switch E-Ring genérico. 
    /// </summary>
    public abstract class DeviceIxnerenSwitchERing : DeviceIxnerenSwitchRing, IEthernetConfig, IBusConfig, IInputsList, IOutputsList, IRemapList, ISegmentsList, ISupplyConfig, IStaticMacList, IRingList
    {
        #region Propriedades da Classe
        private StaticMacList _staticMac;
        /// <summary>
        /// This field and _outputs, _remap and _segments are assigned only by the Add methods, so
        /// they stay null when NewRemap is true and InitConfig skips those methods.
        /// </summary>
        private InputPinList _inputs;
        private OutputPinList _outputs;
        private RemapList _remap;
        /// <summary>
        /// Created lazily by IRingList.Rings on first access.
        /// </summary>
        protected RingList ringList;
        private SegmentList _segments;
        #endregion
        #region Métodos da Classe
        public DeviceIxnerenSwitchERing() : base() { }
        public DeviceIxnerenSwitchERing(int v) : base(v) { }
        public DeviceIxnerenSwitchERing(int v, string con) : base(v, con) { }
        public DeviceIxnerenSwitchERing(int v, Connection con) : base(v, con) { }
        /// <summary>
        /// Order matters here. The base entries must exist first, and each Add method scans all of
        /// Configs for the configs its creators just produced before it wraps Configs in a typed
        /// list.
        /// </summary>
        protected override void InitConfig()
        {
            base.InitConfig();

            // When NewRemap is true, no input, output, remap or segment entries are created here.
            if (NewRemap == false)
            {
                AddInputs();
                AddOutputs();
                AddRemap();
                AddSegments();
            }
            // The firmware version selects the Ethernet creator. For example, 22 or above gets the
            // V22 creator, while 21 gets the older CfgCreatorEthernetSwitch.
            if (true == (Version >= 22))
            {
                CfgCreatorEthernetSwitchV22 v22 = new CfgCreatorEthernetSwitchV22();
                AddFromCreator(v22);
            }
            else
            {
                CfgCreatorEthernetSwitch v21 = new CfgCreatorEthernetSwitch();
                AddFromCreator(v21);
            }
            // From version 63 the supply is described through the SNMP creator, and below that
            // through the primary/secondary creator.
            if (true == (Version >= 63))
            {
                CfgCreatorSupplySNMP supSnmp = new CfgCreatorSupplySNMP();
                AddFromCreator(supSnmp);
            }
            else
            {
                CfgCreatorSupplyPriSec sup = new CfgCreatorSupplyPriSec();
                AddFromCreator(sup);
            }

            // The UNI creator needs only the port names. The other creator also takes PortRemap to
            // map ports.
            if (UseUNI)
            {
                CfgCreatorDynamicMacUni mac = new CfgCreatorDynamicMacUni(PortNames);
                AddFromCreator(mac);
            }
            else
            {
                CfgCreatorDynamicMac mac = new CfgCreatorDynamicMac(PortRemap, PortNames);
                AddFromCreator(mac);
            }

            AddStaticMac();

            // The base HasExtendedRAM is false, so Modbus entries appear only in subclasses that
            // override it, and only from version 58. With TotalBuses = 2, the following loops add
            // 1 + 2 + 2 + 8 + 64 + 64 = 141 creators.
            if (true == (HasExtendedRAM && Version >= 58))
            {
                CfgCreatorModbusTcpSlave mbs = new CfgCreatorModbusTcpSlave();
                AddFromCreator(mbs);
                for (int i = 0; i < TotalBuses; i++)
                {
                    CfgCreatorModbusBus mbb = new CfgCreatorModbusBus(i, string.Format("Bus {0}", i + 1));
                    AddFromCreator(mbb);
                }
                for (int i = 0; i < TotalBuses; i++)
                {
                    CfgCreatorModbusRtuSlave mrs = new CfgCreatorModbusRtuSlave(i, string.Format("Bus {0}", i + 1));
                    AddFromCreator(mrs);
                }
                for (int i = 0; i < 8; i++)
                {
                    // The last argument is true from version 73 onward.
                    CfgCreatorModbusSlave msl = new CfgCreatorModbusSlave(i, string.Format("Slave {0}", i + 1), Version >= 73);
                    AddFromCreator(msl);
                }
                for (int i = 0; i < 64; i++)
                {
                    CfgCreatorModbusRegister mbr = new CfgCreatorModbusRegister(i, string.Format("Register {0}", i + 1), false);
                    AddFromCreator(mbr);
                }
                for (int i = 0; i < 64; i++)
                {
                    CfgCreatorModbusSlot mbt = new CfgCreatorModbusSlot(i, string.Format("Slot {0}", i + 1));
                    AddFromCreator(mbt);
                }
            }
        }

        /// <summary>
        /// At zero, AddStaticMac creates no entries but still builds the StaticMacList.
        /// </summary>
        protected virtual int TotalStaticMac => 0;

        protected virtual bool HasExtendedRAM => false;

        /// <summary>
        /// Builds one flag per port whose PortRemap entry is not 99, named from PortNames at the
        /// same position. PortNames must therefore be at least as long as PortRemap. Example:
        /// PortRemap {0,1,99,2} with names A,B,C,D gives three flags named A, B and D.
        /// </summary>
        protected virtual MultiBools GetStaticMacMultiBools()
        {
            List<int> pIdx = new List<int>();
            List<string> pNames = new List<string>();
            for (int i = 0; i < PortRemap.Length; i++)
            {
                if (99 != PortRemap[i])
                {
                    pIdx.Add(PortRemap[i]);
                    pNames.Add(PortNames[i]);
                }
            }
            MultiBools mb = new MultiBools(new bool[pNames.Count]);
            for (int i = 0; i < mb.Count; i++)
            {
                mb[i].Name = string.Format("{0}", pNames[i]);
            }
            return mb;
        }

        public StaticMacList StaticMac => _staticMac;

        /// <summary>
        /// Adds TotalStaticMac entries and then sets the Memberships template on every
        /// StaticMac6097Config in Configs, whichever creator made it.
        /// </summary>
        protected void AddStaticMac()
        {
            for (int i = 0; i < TotalStaticMac; i++)
            {
                if (UseUNI)
                {
                    // The UNI creator is given the port count plus one.
                    CfgCreatorStaticMacUni mm = new CfgCreatorStaticMacUni(i, PortRemap.Count() + 1);
                    AddFromCreator(mm);
                }
                else
                {
                    CfgCreatorStaticMac6097 mm = new CfgCreatorStaticMac6097(i, PortRemap);
                    AddFromCreator(mm);
                }
            }
            foreach (StaticMac6097Config cc in Configs.OfType<StaticMac6097Config>())
            {
                if (UseUNI)
                {
                    // In UNI mode the membership template includes the CPU port, taken from
                    // GetPortMultiBoolsWithCpuPort(true).
                    cc.SetTemplate(() => cc.Memberships, GetPortMultiBoolsWithCpuPort(true));
                }
                else
                {
                    cc.SetTemplate(() => cc.Memberships, GetStaticMacMultiBools());
                }
            }
            _staticMac = new StaticMacList(Configs);
        }

        /// <summary>
        /// The device's last input is always TAMPER. With TotalInputsDev = 3: idx 0 is IN1, idx 1
        /// is IN2 and idx 2 is TAMPER. Expansion inputs cycle every 7: idx 3 gives v = 0 (IN1), idx
        /// 9 gives v = 6 (TAMPER), and idx 10 wraps back to IN1.
        /// </summary>
        protected virtual string GetInputName(int idx)
        {
            if (idx < TotalInputsDev)
            {
                if ((idx + 1) == TotalInputsDev)
                    return string.Format("TAMPER");
                return string.Format("IN{0}", idx + 1);
            }
            else
            {
                int v = idx - TotalInputsDev;
                v %= 7;
                if (v == 6)
                    return string.Format("TAMPER");
                return string.Format("IN{0}", v + 1);
            }
        }

        /// <summary>
        /// Expansion labels count from 1. With three device inputs, idx 3 to 9 give EXP1 and idx 10
        /// gives v = 7, so EXP2.
        /// </summary>
        protected virtual string GetInputDevice(int idx)
        {
            if (idx < TotalInputsDev)
            {
                return "DEV";
            }
            else
            {
                int v = idx - TotalInputsDev;
                return string.Format("EXP{0}", (v / 7) + 1);
            }
        }

        /// <summary>
        /// With the defaults this is 3 + 105 = 108 input entries.
        /// </summary>
        public virtual int TotalInputs => TotalInputsDev + TotalInputsExp;

        /// <summary>
        /// Total de entradas no dispositivo
        /// </summary>
        protected virtual int TotalInputsDev => 3;

        /// <summary>
        /// Total de entradas padrão nas expansões
        /// </summary>
        protected int TotalInputsExp = 7 * 15; // Cada expasão tem 7 entradas

        /// <summary>
        /// The device's last input is put on pin 6, the same pin the expansions use for TAMPER. So
        /// with three device inputs, idx 2 and idx 9 both give pin 6, while idx 3 gives pin 0.
        /// </summary>
        protected int GetInputPin(int idx)
        {
            if (idx < TotalInputsDev)
            {
                if ((idx + 1) == TotalInputsDev)
                    return 6; // a última entrada da exp é tampper
                return idx;
            }
            return (idx - TotalInputsDev) % 7;
        }

        /// <summary>
        /// Returns 0 for the device itself and a 1-based expansion number otherwise. Example: idx 9
        /// gives (6 / 7) + 1 = 1, and idx 10 gives 2.
        /// </summary>
        protected int GetInputExp(int idx)
        {
            if (idx < TotalInputsDev)
            {
                return 0;
            }
            else
            {
                return ((idx - TotalInputsDev) / 7) + 1;
            }
        }

        /// <summary>
        /// Each entry carries its index, its expansion and pin from the helpers above, and the
        /// matching display name and device label.
        /// </summary>
        protected void AddInputs()
        {
            for (int i = 0; i < TotalInputs; i++)
            {
                CfgCreatorInputRingIo cr = new CfgCreatorInputRingIo(i, GetInputExp(i), GetInputPin(i));
                cr.PinName = GetInputName(i);
                cr.PinDevice = GetInputDevice(i);
                AddFromCreator(cr);
            }
            _inputs = new InputPinList(Configs);
        }

        /// <summary>
        /// The device output is OUT1. Expansion outputs cycle every 6: idx 1 is OUT1 on EXP1, idx 6
        /// is OUT6, and idx 7 wraps back to OUT1 on EXP2.
        /// </summary>
        protected virtual string GetOutputName(int idx)
        {
            if (idx < TotalOutputsDev)
            {
                return string.Format("OUT{0}", idx + 1);
            }
            else
            {
                int v = idx - TotalOutputsDev;
                return string.Format("OUT{0}", (v % 6) + 1);
            }
        }

        protected virtual string GetOutputDevice(int idx)
        {
            if (idx < TotalOutputsDev)
            {
                return "DEV";
            }
            else
            {
                int v = idx - TotalOutputsDev;
                return string.Format("EXP{0}", (v / 6) + 1);
            }
        }

        /// <summary>
        /// With the defaults this is 1 + 90 = 91 output entries.
        /// </summary>
        public virtual int TotalOutputs => TotalOutputsDev + TotalOutputsExp;

        /// <summary>
        /// Total de saídas no dispositivo
        /// </summary>
        protected virtual int TotalOutputsDev => 1;

        /// <summary>
        /// Total de saídas padrão nas expansões
        /// </summary>
        private int TotalOutputsExp = 6 * 15; // Cada expasão tem 6 saídas

        /// <summary>
        /// Pins are 0-based within each block of 6. Example: idx 7 gives (7 - 1) % 6 = 0.
        /// </summary>
        protected int GetOutputPin(int idx)
        {
            if (idx < TotalOutputsDev)
                return idx;
            return (idx - TotalOutputsDev) % 6;
        }

        /// <summary>
        /// Returns 0 for the device and a 1-based expansion number otherwise. Example: idx 7 gives
        /// (6 / 6) + 1 = 2.
        /// </summary>
        protected int GetOutputExp(int idx)
        {
            if (idx < TotalOutputsDev)
            {
                return 0;
            }
            else
            {
                return ((idx - TotalOutputsDev) / 6) + 1;
            }
        }

        protected void AddOutputs()
        {
            for (int i = 0; i < TotalOutputs; i++)
            {
                CfgCreatorOutputRingIo cr = new CfgCreatorOutputRingIo(i, GetOutputExp(i), GetOutputPin(i));
                cr.PinName = GetOutputName(i);
                cr.PinDevice = GetOutputDevice(i);
                AddFromCreator(cr);
            }
            _outputs = new OutputPinList(Configs);
        }

        /// <summary>
        /// Eight flags named 1 to 8. The count is fixed here and does not follow an override of
        /// TotalSegments.
        /// </summary>
        protected virtual MultiBools GetInputSegmentsMultiBools()
        {
            MultiBools mb = new MultiBools(new bool[8]);
            for (int i = 0; i < mb.Count; i++)
            {
                mb[i].Name = string.Format("{0}", i + 1);
            }
            return mb;
        }

        /// <summary>
        /// Sixteen flags. Index 0 is renamed D for the device, and 1 to 15 line up with the
        /// expansion numbers GetOutputExp returns for the 15 default expansions.
        /// </summary>
        protected virtual MultiBools GetOutputDevicesMultiBools()
        {
            MultiBools mb = new MultiBools(new bool[16]);
            for (int i = 0; i < mb.Count; i++)
            {
                mb[i].Name = string.Format("{0}", i);
            }
            mb[0].Name = "D";
            return mb;
        }

        /// <summary>
        /// Six flags named 1 to 6, one per output of an expansion block.
        /// </summary>
        protected virtual MultiBools GetOutputPinsMultiBools()
        {
            MultiBools mb = new MultiBools(new bool[6]);
            for (int i = 0; i < mb.Count; i++)
            {
                mb[i].Name = string.Format("{0}", i + 1);
            }
            return mb;
        }

        /// <summary>
        /// Device slots 0 to 7 have fixed names. Expansion slots repeat every 8: positions 6 and 7
        /// are TAMPER and ACTIVE, and the rest are IN1 to IN6. Example: idx 14 gives v = 6
        /// (TAMPER), and idx 16 gives v = 0 (IN1).
        /// </summary>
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
                    case 2:
                        return string.Format("PORT6");
                    case 3:
                        return string.Format("PORT7");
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
                int v = idx - TotalRemapDev;
                v %= 8;
                switch (v)
                {
                    case 6:
                        return string.Format("TAMPER");
                    case 7:
                        return string.Format("ACTIVE");
                    default:
                        return string.Format("IN{0}", v + 1);
                }
            }
        }

        /// <summary>
        /// Retorna o nome do dispositivo para a entrada de remapeamento. Consulta o índice e o total de entradas no dispositivo.
        /// </summary>
        protected virtual string GetRemapDevice(int idx)
        {
            // Example: idx 16 gives v = 8, which is EXP2, and idx 8 to 15 give EXP1.
            if (idx < TotalRemapDev)
            {
                return "DEV";
            }
            else
            {
                int v = idx - TotalRemapDev;
                return string.Format("EXP{0}", (v / 8) + 1);
            }
        }

        /// <summary>
        /// With the defaults this is 8 + 120 = 128 remap entries.
        /// </summary>
        public virtual int TotalRemap => TotalRemapDev + TotalRemapExp;

        /// <summary>
        /// Total of remap inputs via the device
        /// </summary>
        protected int TotalRemapDev = 8;

        /// <summary>
        /// Total of remap inputs via the expansions
        /// </summary>
        private int TotalRemapExp = 15 * 8; // Cada expasão tem 8 entradas

        /// <summary>
        /// Pins are 0-based within each block of 8. Device slots keep their own index as the pin.
        /// </summary>
        protected int GetRemapPin(int idx)
        {
            if (idx < TotalRemapDev)
                return idx;
            return (idx - TotalRemapDev) % 8;
        }

        /// <summary>
        /// Returns 0 for the device and a 1-based expansion number. Example: idx 16 gives (8 / 8) +
        /// 1 = 2.
        /// </summary>
        protected int GetRemapExp(int idx)
        {
            if (idx < TotalRemapDev)
            {
                return 0;
            }
            else
            {
                return ((idx - TotalRemapDev) / 8) + 1;
            }
        }

        /// <summary>
        /// Cria as entradas de remapeamento do switch
        /// </summary>
        protected void AddRemap()
        {
            // Version 23 and above uses the second remap creator, and older versions use the
            // first. Both receive the same expansion, pin, name and device values.
            if (true == (Version >= 23))
            {
                for (int i = 0; i < TotalRemap; i++)
                {
                    CfgCreatorRemapRinIo2 cr = new CfgCreatorRemapRinIo2(i, GetRemapExp(i), GetRemapPin(i));
                    cr.PinName = GetRemapName(i);
                    cr.PinDevice = GetRemapDevice(i);
                    AddFromCreator(cr);
                }
            }
            else
            {
                for (int i = 0; i < TotalRemap; i++)
                {
                    CfgCreatorRemapRinIo cr = new CfgCreatorRemapRinIo(i, GetRemapExp(i), GetRemapPin(i));
                    cr.PinName = GetRemapName(i);
                    cr.PinDevice = GetRemapDevice(i);
                    AddFromCreator(cr);
                }
            }
            // Both remap config types get the same three templates: the input segments, the output
            // devices (D plus expansions) and the output pins.
            foreach (BaseConfig c in Configs)
            {
                if (c is RemapRingIoConfig)
                {
                    RemapRingIoConfig cc = (RemapRingIoConfig)c;
                    cc.SetTemplate(() => cc.InputSegments, GetInputSegmentsMultiBools());
                    cc.SetTemplate(() => cc.OutputDevices, GetOutputDevicesMultiBools());
                    cc.SetTemplate(() => cc.OutputPins, GetOutputPinsMultiBools());

                }
                else if (c is RemapRingIo2Config)
                {
                    RemapRingIo2Config cc = (RemapRingIo2Config)c;
                    cc.SetTemplate(() => cc.InputSegments, GetInputSegmentsMultiBools());
                    cc.SetTemplate(() => cc.OutputDevices, GetOutputDevicesMultiBools());
                    cc.SetTemplate(() => cc.OutputPins, GetOutputPinsMultiBools());
                }
            }
            _remap = new RemapList(Configs);
        }

        protected virtual string GetSegmentName(int idx)
        {
            return "";
        }

        /// <summary>
        /// Segment labels are 1-based, so idx 0 becomes SEGMENT 1.
        /// </summary>
        protected virtual string GetSegmentDevice(int idx)
        {
            return string.Format("SEGMENT {0}", idx + 1);
        }

        public virtual int TotalSegments => 8;

        /// <summary>
        /// Cria as entradas de segmento do switch
        /// </summary>
        protected void AddSegments()
        {
            // Names and device labels are set on the resulting SegmentRingIoConfig objects through
            // their Index after creation, not on the creators.
            for (int i = 0; i < TotalSegments; i++)
            {
                CfgCreatorSegment cr = new CfgCreatorSegment(i);
                AddFromCreator(cr);
            }
            foreach (BaseConfig c in Configs)
            {
                if (c is SegmentRingIoConfig)
                {
                    SegmentRingIoConfig cc = (SegmentRingIoConfig)c;
                    cc.PinName = GetSegmentName(cc.Index);
                    cc.PinDevice = GetSegmentDevice(cc.Index);

                    cc.SetTemplate(() => cc.OutputDevices, GetOutputDevicesMultiBools());
                    cc.SetTemplate(() => cc.OutputPins, GetOutputPinsMultiBools());
                }
            }
            _segments = new SegmentList(Configs);
        }

        #endregion
        #region IOs e Interfaces
        /// <summary>
        /// Single throws when Configs holds no SupplyPriSecStatus or more than one. The same
        /// applies to Bus and Ethernet with their own types.
        /// </summary>
        public SupplyPriSecStatus Supply => Configs.Where(c => c is SupplyPriSecStatus).Single() as SupplyPriSecStatus;

        public BusLan485V9Config Bus => Configs.Where(c => c is BusLan485V9Config).Single() as BusLan485V9Config;

        public EthernetLan485V9Config Ethernet => Configs.Where(c => c is EthernetLan485V9Config).Single() as EthernetLan485V9Config;

        public InputPinList Inputs => _inputs;

        public OutputPinList Outputs => _outputs;

        public RemapList Remap => _remap;

        /// <summary>
        /// Built from RingConfig on first access and reused afterwards. A RingConfig assigned later
        /// is not seen while ringList is non-null.
        /// </summary>
        RingList IRingList.Rings
        {
            get
            {
                if (ringList == null)
                {
                    ringList = new RingList(new BaseConfig[] { RingConfig });
                }
                return ringList;
            }
        }

        /// <summary>
        /// A TopologyMode config takes priority. Without one, the mode is inferred from the type
        /// and state of RingConfig.
        /// </summary>
        TopologyMode IRingList.Mode
        {
            get
            {
                if (this.TopologyMode != null)
                {
                    return this.TopologyMode.Mode;
                }
                if (RingConfig != null)
                {
                    if (RingConfig is RingIxnerenConfig)
                    {
                        // A Ixneren ring that is disabled reports NONE. An enabled one reports
                        // LAN_RINGMIX.
                        if ((RingConfig as RingIxnerenConfig).Enabled == false)
                        {
                            return IXNEREN.Simuland4.Devices.TopologyMode.NONE;
                        }
                        return IXNEREN.Simuland4.Devices.TopologyMode.LAN_RINGMIX;
                    }
                    else if (RingConfig is RingIxnerenConfigV54)
                    {
                        // For the V54 ring, a Version of None means the ring is off and reports
                        // NONE, while any other version reports LAN_RINGMIX.
                        if ((RingConfig as RingIxnerenConfigV54).Version == RingIxnerenVersion.None)
                        {
                            return IXNEREN.Simuland4.Devices.TopologyMode.NONE;
                        }
                        return IXNEREN.Simuland4.Devices.TopologyMode.LAN_RINGMIX;
                    }
                }
                // Reached when there is no RingConfig or it is of neither ring type.
                return IXNEREN.Simuland4.Devices.TopologyMode.NONE;
            }
        }

        public SegmentList Segments => _segments;
        #endregion

    }
}
