/*
 * Models an IXNEREN LAN485 device as a flat Configs collection. InitConfig fills that collection
 * in order: Ethernet, inputs, outputs, remaps, segments, supply and bus, then version-dependent
 * extras. The pin sections index their entries with one running index: the first few belong to the
 * device itself and the rest fall into fixed-size groups, one per expander. That index sets each
 * entry's PinName and PinDevice and the expander and pin passed to the Pgm objects given to
 * SetCfgRW. Typed lists such as Inputs and Outputs are built from Configs right after each section
 * is added, and properties like Ethernet, Supply and Bus search Configs with Single.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    public class DeviceLan485 : DeviceIxnerenIp, IEthernetConfig, IInputsList, IOutputsList, IRemapList, ISegmentsList, ISupplyConfig, IBusConfig, IIpWatchList, IPortsList
    {
        InputPinList _inputs;
        OutputPinList _outputs;
        RemapList _remap;
        SegmentList _segments;
        IpWatchList _ipWatch;

        /// <summary>
        /// Expander pin counts: 105 inputs are 15 groups of 7, 90 outputs are 15 groups of 6 and
        /// 120 remaps are 15 groups of 8, so each section spans the same 15 expanders.
        /// </summary>
        protected int TotalInputsExp = 105;
        int TotalOutputsExp = 90;
        int TotalRemapDev = 2;
        int TotalRemapExp = 120;

        public DeviceLan485() : base() { }
        public DeviceLan485(int v) : base(v) { }
        public DeviceLan485(int v, string con) : base(v, con) { }
        public DeviceLan485(int v, Connection con) : base(v,con) { }

        protected override void InitConfig()
        {
            base.InitConfig();
            AddEthernet();
            AddInputs();
            AddOutputs();
            AddRemap();
            AddSegments();
            AddSupply();
            AddBus();

            // Version 20 and above adds an output-remap switch, eight IP-watch switches and a
            // LAN485 temperature board; older versions get none of these, so IpWatch stays null
            // there.
            if (Version >= 20)
            {
                CfgCreatorOutputRemapSwitch swOutputRemap = new CfgCreatorOutputRemapSwitch();
                AddFromCreator(swOutputRemap);

                for (int i = 0; i < 8; i++)
                {
                    // Each switch gets its index 0..7 and false as its second argument.
                    CfgCreatorIpWatchSwitch swIpWatch = new CfgCreatorIpWatchSwitch(i, false);
                    AddFromCreator(swIpWatch);
                }

                _ipWatch = new IpWatchList(Configs);
                for (int i = 0; i < IpWatch.Count; i++)
                {
                    var s = IpWatch[i];
                }

                // Single throws unless Configs holds exactly one TemperatureBoardStatus at this
                // point, so this step depends on what base.InitConfig added.
                Configs.Remove(Configs.OfType<TemperatureBoardStatus>().Single());
                CfgCreatorTemperatureBoardLan485 boardCfg = new CfgCreatorTemperatureBoardLan485();
                AddFromCreator(boardCfg);
            }
            else
            {
                Configs.Remove(Configs.OfType<TemperatureBoardStatus>().Single());
                // Older versions also drop the single SupplyBaseStatus entry; Single throws if
                // there is not exactly one.
                Configs.Remove(Configs.OfType<SupplyBaseStatus>().Single());
            }
        }

        /// <summary>
        /// Adds Ethernet config depending on version of device
        /// </summary>
        protected virtual void AddEthernet()
        {
            // The Ethernet cutoff is version 21, one higher than the cutoff InitConfig and AddBus
            // use.
            if (Version >= 21) 
            {
                CfgCreatorEthernetLan485V21 ethCfg = new CfgCreatorEthernetLan485V21();
                AddFromCreator(ethCfg);
            }
            else
            {
                CfgCreatorEthernetLan485V9 ethCfg = new CfgCreatorEthernetLan485V9();
                AddFromCreator(ethCfg);
            }
        }

        /// <summary>
        /// Gets Ethernet proprty from Config list
        /// </summary>
        public EthernetLan485V9Config Ethernet
        {
            // Single throws unless exactly one entry in Configs is an EthernetLan485V9Config,
            // whichever creator added it; the as-cast then cannot yield null.
            get => Configs.Where(c => c is EthernetLan485V9Config).Single() as EthernetLan485V9Config;
        }

        // Templates //

        /// <summary>
        /// Multi bool template for 8 bool segments
        /// </summary>
        /// <returns>Multibool with 8 bools</returns>
        protected virtual MultiBools GetInputSegmentsMultiBools()
        {
            // Eight entries named "1" to "8"; used as the InputSegments template for remaps.
            MultiBools mb = new MultiBools(new bool[8]);
            for (int i = 0; i < mb.Count; i++)
            {
                mb[i].Name = $"{i + 1}";
            }
            return mb;
        }

        protected virtual MultiBools GetOutputDevicesMultiBools()
        {
            // Sixteen entries: index 0 is named "D" and 1..15 keep their numbers, matching
            // GetOutputExp, which gives 0 for the device and 1..15 for the expanders.
            MultiBools mb = new MultiBools(new bool[16]);
            for (int i = 0; i < mb.Count; i++)
            {
                mb[i].Name = $"{i}";
            }
            mb[0].Name = "D";

            return mb;
        }

        protected virtual MultiBools GetOutputPinsMultiBools()
        {
            // Six entries named "1" to "6", one per output pin of an expander group.
            MultiBools mb = new MultiBools(new bool[6]);
            for (int i = 0; i < mb.Count; i++)
            {
                mb[i].Name = $"{i + 1}";
            }
            return mb;
        }

        // Inputs //

        protected void AddInputCfg(InputPinBaseConfig c, int idx)
        {
            // Index, name and device are set before AddCfg so the entry is complete when added.
            c.Index = idx;
            c.PinName = GetInputName(idx);
            c.PinDevice = GetInputDevice(idx);

            AddCfg(c);
        }

        protected virtual string GetInputName(int idx)
        {
            // Indices below TotalInputsDev are device pins named IN1, IN2; later ones are reduced
            // to a position 0..6 inside their expander group of 7.
            if (idx < TotalInputsDev)
            {
                return $"IN{idx + 1}";
            }
            else
            {
                idx -= TotalInputsDev;
                idx %= 7;

                // Position 6 of each group is the tamper input. Example: idx 15 gives 15-2=13,
                // 13%7=6, so TAMPER.
                if (idx == 6)
                    return $"TAMPER";
                else return $"IN{idx + 1}";
            }
        }

        protected virtual string GetInputDevice(int idx)
        {
            if (idx < TotalInputsDev)
            {
                return $"DEV";
            }
            else
            {
                idx -= TotalInputsDev;

                // Example: idx 15 gives 13/7+1=2, so EXP2; idx 2..8 map to EXP1.
                return $"EXP{idx / 7 + 1}";
            }
        }

        /// <summary>
        /// With the defaults this is 2+105=107 inputs, indices 0..106.
        /// </summary>
        public virtual int TotalInputs { get => TotalInputsDev + TotalInputsExp; }
        protected virtual int TotalInputsDev { get => 2; }

        /// <summary>
        /// Pin position within its owner: 0..1 on the device, 0..6 on an expander; paired with
        /// GetInputExp for the Pgm objects.
        /// </summary>
        protected int GetInputPin(int idx)
        {
            if (idx < TotalInputsDev)
            {
                return idx;
            }
            else
            {
                idx -= TotalInputsDev;
                return idx % 7;
            }
        }

        /// <summary>
        /// Returns 0 for the device and 1 upward for expanders, the same grouping as
        /// GetInputDevice.
        /// </summary>
        protected int GetInputExp(int idx)
        {
            if (idx < TotalInputsDev)
            {
                return 0;
            }
            else
            {
                idx -= TotalInputsDev;
                return idx / 7 + 1;
            }
        }

        protected void AddInputs()
        {
            for (int i = 0; i < TotalInputs; i++)
            {
                // Each entry is created, named and added, then bound; SetInputRW runs after
                // AddCfg.
                InputPinBaseConfig pinCfg = CreateInput(i);
                AddInputCfg(pinCfg, i);
                SetInputRW(pinCfg, i);
            }

            // The list is built only after every input is in Configs.
            _inputs = new InputPinList(Configs);
        }

        protected virtual InputPinBaseConfig CreateInput(int idx)
        {
            return new InputPinRingIoConfig();
        }

        protected virtual void SetInputRW(InputPinBaseConfig c, int idx)
        {
            // This cast throws if an override of CreateInput returns another type without also
            // overriding this method.
            var pinCfg = (InputPinRingIoConfig)c;
            SetCfgRW(() => pinCfg.Description, new PgmPinDescription(0, GetInputExp(idx), GetInputPin(idx), 0x4c));
            // Negation and PulseDurationMin differ only in the first argument to PgmInputConfig;
            // the description uses PgmPinDescription with first argument 0, while outputs use 1.
            SetCfgRW(() => pinCfg.Negation, new PgmInputConfig(0, GetInputExp(idx), GetInputPin(idx), 0x40));
            SetCfgRW(() => pinCfg.PulseDurationMin, new PgmInputConfig(1, GetInputExp(idx), GetInputPin(idx), 0x40));
        }

        public InputPinList Inputs { get => _inputs; }

        // Outputs //

        protected void AddOutputCfg(OutputPinBaseConfig c, int idx)
        {
            c.Index = idx;
            c.PinName = GetOutputName(idx);
            c.PinDevice = GetOutputDevice(idx);

            AddCfg(c);
        }

        protected virtual string GetOutputName(int idx)
        {
            // Same scheme as inputs but with groups of 6 and no tamper position. Example: idx 10
            // gives 10-2=8, 8%6=2, so OUT3.
            if (idx < TotalOutputsDev)
            {
                return $"OUT{idx + 1}";
            }
            else
            {
                idx -= TotalOutputsDev;
                return $"OUT{idx % 6 + 1}";
            }
        }

        protected virtual string GetOutputDevice(int idx)
        {
            if (idx < TotalOutputsDev)
            {
                return $"DEV";
            }
            else
            {
                idx -= TotalOutputsDev;

                // Example: idx 10 gives 8/6+1=2, so EXP2.
                return $"EXP{idx / 6 + 1}";
            }
        }

        /// <summary>
        /// With the defaults this is 2+90=92 outputs.
        /// </summary>
        public virtual int TotalOutputs { get => TotalOutputsDev + TotalOutputsExp; }
        protected virtual int TotalOutputsDev { get => 2; }

        protected int GetOutputPin(int idx)
        {
            if (idx < TotalOutputsDev)
            {
                return idx;
            }
            else
            {
                // Position 0..5 inside the expander group of 6.
                idx -= TotalOutputsDev;
                return idx % 6;
            }
        }

        protected int GetOutputExp(int idx)
        {
            if (idx < TotalOutputsDev)
            {
                return 0;
            }
            else
            {
                idx -= TotalOutputsDev;
                return idx / 6 + 1;
            }
        }

        protected void AddOutputs()
        {
            for (int i = 0; i < TotalOutputs; i++)
            {
                OutputPinBaseConfig pinCfg = CreateOutput(i);
                AddOutputCfg(pinCfg, i);
                SetOutputRW(pinCfg, i);
            }

            _outputs = new OutputPinList(Configs);
        }

        protected virtual OutputPinBaseConfig CreateOutput(int idx)
        {
            return new OutputPinRingIoConfig();
        }

        protected virtual void SetOutputRW(OutputPinBaseConfig c, int idx)
        {
            // Same cast rule as SetInputRW: a different CreateOutput type needs a matching
            // override here.
            var pinCfg = (OutputPinRingIoConfig)c;
            SetCfgRW(() => pinCfg.Description, new PgmPinDescription(1, GetOutputExp(idx), GetOutputPin(idx), 0x4c));
            // Negation, ValueOverride and Override share first argument 0 and differ by the fourth
            // (0, 1, 2); PulseDuration uses first argument 1 with fourth 0.
            SetCfgRW(() => pinCfg.Negation, new PgmOutputConfig(0, GetOutputExp(idx), GetOutputPin(idx), 0, 0x42));
            SetCfgRW(() => pinCfg.ValueOverride, new PgmOutputConfig(0, GetOutputExp(idx), GetOutputPin(idx), 1, 0x42));
            SetCfgRW(() => pinCfg.Override, new PgmOutputConfig(0, GetOutputExp(idx), GetOutputPin(idx), 2, 0x42));
            SetCfgRW(() => pinCfg.PulseDuration, new PgmOutputConfig(1, GetOutputExp(idx), GetOutputPin(idx), 0, 0x42));
        }

        public OutputPinList Outputs { get => _outputs; }

        // Remaps //

        protected void AddRemapCfg(RemapRingIoConfig c, int idx)
        {
            c.Index = idx;
            c.PinName = GetRemapName(idx);
            c.PinDevice = GetRemapDevice(idx);

            //Templates
            c.SetTemplate(() => c.InputSegments, GetInputSegmentsMultiBools());
            c.SetTemplate(() => c.OutputDevices, GetOutputDevicesMultiBools());
            c.SetTemplate(() => c.OutputPins, GetOutputPinsMultiBools());

            AddCfg(c);
        }

        protected virtual string GetRemapName(int idx)
        {
            if (idx < TotalRemapDev)
            {
                // Cases 0 and 1 return the same names the default would, IN1 and IN2.
                switch(idx)
                {
                    case 0: return "IN1";
                    case 1: return "IN2";
                    default: return $"IN{idx + 1}";
                }                
            }
            else
            {
                idx -= TotalRemapDev;
                // Expander remap groups have 8 positions: 0..5 are IN1..IN6, 6 is TAMPER, 7 is
                // ACTIVE. Example: idx 17 gives 17-2=15, 15%8=7, so ACTIVE.
                idx %= 8;

                switch(idx)
                {
                    case 6: return "TAMPER";
                    case 7: return "ACTIVE";
                    default: return $"IN{idx + 1}";
                }                
            }
        }

        protected virtual string GetRemapDevice(int idx)
        {
            if (idx < TotalRemapDev)
            {
                return $"DEV";
            }
            else
            {
                idx -= TotalRemapDev;

                // Example: idx 17 gives 15/8+1=2, so EXP2.
                return $"EXP{idx / 8 + 1}";
            }
        }

        /// <summary>
        /// With the defaults this is 2+120=122 remap entries.
        /// </summary>
        public virtual int TotalRemap { get => TotalRemapDev + TotalRemapExp; }

        protected int GetRemapPin(int idx)
        {
            if (idx < TotalRemapDev)
            {
                return idx;
            }
            else
            {
                idx -= TotalRemapDev;
                return idx % 8;
            }
        }

        protected int GetRemapExp(int idx)
        {
            if (idx < TotalRemapDev)
            {
                return 0;
            }
            else
            {
                idx -= TotalRemapDev;
                return idx / 8 + 1;
            }
        }

        protected void AddRemap()
        {
            for (int i = 0; i < TotalRemap; i++)
            {
                RemapRingIoConfig pinCfg = CreateRemap(i);
                AddRemapCfg(pinCfg, i);
                SetRemapRW(pinCfg, i);
            }

            _remap = new RemapList(Configs);
        }

        protected virtual RemapRingIoConfig CreateRemap(int idx)
        {
            return new RemapRingIoConfig();
        }

        protected virtual void SetRemapRW(RemapRingIoConfig c, int idx)
        {
            // All five fields share expander, pin and 0x44; the third argument 0..4 tells them
            // apart.
            SetCfgRW(() => c.OutputDevices, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 0, 0x44));
            SetCfgRW(() => c.OutputPins, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 1, 0x44));
            SetCfgRW(() => c.Negation, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 2, 0x44));
            SetCfgRW(() => c.Mode, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 3, 0x44));
            SetCfgRW(() => c.InputSegments, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 4, 0x44));
        }

        public RemapList Remap { get => _remap; }


        // Segments //

        protected void AddSegmentCfg(SegmentRingIoConfig c, int idx)
        {
            c.Index = idx;
            // Segment entries carry no per-index name.
            c.PinName = GetSegmentName(idx);
            c.PinDevice = GetSegmentDevice(idx);

            //Templates
            c.SetTemplate(() => c.OutputDevices, GetOutputDevicesMultiBools());
            c.SetTemplate(() => c.OutputPins, GetOutputPinsMultiBools());

            AddCfg(c);
        }

        protected virtual string GetSegmentName(int idx)
        {
            return "";
        }

        protected virtual string GetSegmentDevice(int idx)
        {
            // Segments are named DEV0..DEV7 from the bare index rather than split into DEV/EXP
            // groups.
            return $"DEV{idx}";
        }

        /// <summary>
        /// Eight segments, matching the eight entries of the InputSegments template.
        /// </summary>
        public virtual int TotalSegments { get => 8; }

        protected void AddSegments()
        {
            for (int i = 0; i < TotalSegments; i++)
            {
                SegmentRingIoConfig pinCfg = CreateSegment(i);
                AddSegmentCfg(pinCfg, i);
                SetSegmentRW(pinCfg, i);
            }

            _segments = new SegmentList(Configs);
        }

        protected virtual SegmentRingIoConfig CreateSegment(int idx)
        {
            return new SegmentRingIoConfig();
        }

        protected virtual void SetSegmentRW(SegmentRingIoConfig c, int idx)
        {
            // Segments pass only their index and a field number 0..4 to PgmSegment, with no
            // expander or pin.
            SetCfgRW(() => c.OutputDevices, new PgmSegment(idx, 0, 0x4e));
            SetCfgRW(() => c.OutputPins, new PgmSegment(idx, 1, 0x4e));
            SetCfgRW(() => c.Negation, new PgmSegment(idx, 2, 0x4e));
            SetCfgRW(() => c.Mode, new PgmSegment(idx, 3, 0x4e));
            SetCfgRW(() => c.Segment, new PgmSegment(idx, 4, 0x4e));
        }

        public SegmentList Segments { get => _segments; }

        // Supply //
        
        protected void AddSupply()
        {
            var sup = CreateSupply();
            AddCfg(sup);
            SetSupplyRW(sup);
        }

        protected virtual SupplyPriSecStatus CreateSupply()
        {
            return new SupplyPriSecStatus();
        }

        protected virtual void SetSupplyRW(SupplyPriSecStatus c)
        {
            // Turns off the supply's read cache before its values are bound.
            c.SetReadCache(false);
            SetCfgRW(() => c.PrimaryAvg, new PgmSupply(0));
            SetCfgRW(() => c.PrimaryMin, new PgmSupply(1));
            SetCfgRW(() => c.PrimaryMax, new PgmSupply(2));
            // Secondary selectors are the primary ones plus 0x10: Avg 0 to 0x10, Min 1 to 0x11,
            // Max 2 to 0x12.
            SetCfgRW(() => c.SecondaryAvg, new PgmSupply(0x10));
            SetCfgRW(() => c.SecondaryMin, new PgmSupply(0x11));
            SetCfgRW(() => c.SecondaryMax, new PgmSupply(0x12));
        }

        public SupplyPriSecStatus Supply
        {
            // Single throws unless exactly one SupplyPriSecStatus is in Configs.
            get => Configs.Where(c => c is SupplyPriSecStatus).Single() as SupplyPriSecStatus;
        }

        protected virtual void AddBus()
        {
            // Version 20 and above uses the V20 bus creator, older versions the V9 one.
            if(Version >= 20)
            {
                CfgCreatorBusLan485V20 cfgBus = new CfgCreatorBusLan485V20();
                AddFromCreator(cfgBus);
            }
            else
            {
                CfgCreatorBusLan485V9 cfgBus = new CfgCreatorBusLan485V9();
                AddFromCreator(cfgBus);
            }
        }

        /// <summary>
        /// Gets IPWatch list
        /// </summary>
        public IpWatchList IpWatch
        {
            get => _ipWatch;
        }

        /// <summary>
        /// Gets Bus property from Config list
        /// </summary>
        public BusLan485V9Config Bus
        {
            // Single throws unless exactly one BusLan485V9Config is in Configs, so whatever either
            // bus creator adds must meet that.
            get => Configs.Where(c => c is BusLan485V9Config).Single() as BusLan485V9Config;
        }

        // Ports //

        public string[] PortNamesPublic => new string[] { "LAN" };

        /// <summary>
        /// A new PortsList holding the single LAN port is built on every access.
        /// </summary>
        public PortsList Ports => new PortsList(PortNamesPublic);
    }
}
