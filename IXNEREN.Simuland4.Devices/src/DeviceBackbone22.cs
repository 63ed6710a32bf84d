/*
 * Builds the configuration model of a backbone switch device: its slots, rings, serial buses,
 * Ethernet buses, switch ports, I/O pins, remap entries and segments. Construction calls
 * InitConfig, which adds the fixed slot, ring, bus and Ethernet items, and for version 28 and
 * above the pin, segment and remap items. The port list stays null until DetailUpdate receives the
 * product description, because the number and kind of ports depend on which modules sit in each
 * slot. Version checks decide which creators run. GenerateOffline fills a configurator with
 * default values, and RepairPortnames relabels VLAN membership entries afterwards.
 */
using DeviceGenerator;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
	public class DeviceBackbone22 : DeviceIxnerenIp, ISlotsList, IRingList, IBusList, IEthernetList, IPortsList, IInputsList, IOutputsList, ISegmentsList
	{
		#region Main
		public DeviceBackbone22()
		{
		}

		public DeviceBackbone22(int v)
			: base(v)
		{
		}

		public DeviceBackbone22(int v, string con)
			: base(v, con)
		{
		}

		public DeviceBackbone22(int v, Connection con)
			: base(v, con)
		{
		}
		#endregion

		#region Product
		/// <summary>
		/// Parsed product description. It is set only by DetailUpdate, and GetPortNames and
		/// GetSlotPortCount read its slot fields once IsUpdated is true.
		/// </summary>
		public ProductDetailIxneren Detail { get; set; }
		/// <summary>
		/// Becomes true in DetailUpdate before any port is created, so that the port-name and
		/// port-count helpers return real data rather than empty or zero results.
		/// </summary>
		public bool IsUpdated = false;
		#endregion

		#region Config
		protected override void InitConfig()
		{
			// The base items must exist first, because the next step removes one of them and the
			// lists built later read the whole Configs collection.
			base.InitConfig();
			AddSlots();
			// Temperature is on device
			// Base board have 1 temperature
			Configs.Remove(Configs.OfType<TemperatureBaseStatus>().Single());
			// IxneRen Backbone 22 has 1 temperatures
			var ct = new CfgCreatorTemperatureBoardBb22();
			AddFromCreator(ct);
			// Add PIN only VER >= 28
			if (Version >= 28) {
				AddInputs();
				AddOutputs();
				AddSegments();
				AddRemap();
			}
		}

		/// <summary>
		/// Adds each group of creators and then builds its list from Configs. The order matters:
		/// each list wraps Configs at the moment it is created. That gives four slots, four rings,
		/// two serial buses and two Ethernet buses.
		/// </summary>
		protected void AddSlots()
		{
			// Slots 4: CPU in 1st for 2G040 only
			// <= 2G040 is expansion CPU by config, because CPU is in Slot 1
			for (int index = 0; index < 4; ++index) {
				var cc = new CfgCreatorSlot(index);
				AddFromCreator(cc);
			}
			_slots = new SlotList(Configs);

			// Rings for CPU and Slot 1,2,3
			for (int index = 0; index < 4; ++index) {
				var cc = new CfgCreatorRingBb(index);
				AddFromCreator(cc);
			}
			_rings = new RingList(Configs);

			// Buses has CPU in 1st
			for (int index = 0; index < 2; ++index) {
				var cc = new CfgCreatorBusBbV22(index);
				AddFromCreator(cc);
			}
			_buses = new BusList(Configs);

			// Ethernet SERIAL for CPU in 1st
			// V28 Buses has support for multicast
			if (Version >= 28) {
				for (int index = 0; index < 2; ++index) {
					var cc = new CfgCreatorEthernetBusBbV28(index);
					AddFromCreator(cc);
				}
			}
			else {
				for (int index = 0; index < 2; ++index) {
					var cc = new CfgCreatorEthernetBusBbV22(index);
					AddFromCreator(cc);
				}
			}
			_eths = new EthernetList(Configs);
		}

		/// <summary>
		/// Returns names in slot order. For example, slot 1 = Slot2G230, slot 2 = Slot2G040, slot 3
		/// = None and the IO slot = Slot2G000 give S1/P1..S1/P5, S2/P1..S2/P4, S4/P4, S4/P5, which
		/// is 11 names. Before DetailUpdate, or below version 24, the array is empty.
		/// </summary>
		protected string[] GetPortNames()
		{
			// Port in order
			var ret = new List<string>();
			if (IsUpdated == false)
				return ret.ToArray();
			if (Version >= 24) {
				// Require V24
				FromSlotToList(Detail.Slot1, 0, ret);
				FromSlotToList(Detail.Slot2, 1, ret);
				FromSlotToList(Detail.Slot3, 2, ret);
				FromSlotIoToList(Detail.SlotIo, 3, ret);
			}
			return ret.ToArray();
		}

		/// <summary>
		/// Gives one entry per slot in the same order as GetPortNames. The example there yields [5,
		/// 4, 0, 2]. Before DetailUpdate it returns four zeros; after an update below version 24 it
		/// returns an empty array.
		/// </summary>
		protected int[] GetSlotPortCount()
		{
			// Port in order
			var ret = new List<int>();
			if (IsUpdated == false) {
				ret.Add(0);
				ret.Add(0);
				ret.Add(0);
				ret.Add(0);
				return ret.ToArray();
			}
			if (Version >= 24) {
				// Require V24
				FromSlotToListPortCount(Detail.Slot1, 0, ret);
				FromSlotToListPortCount(Detail.Slot2, 1, ret);
				FromSlotToListPortCount(Detail.Slot3, 2, ret);
				FromSlotIoToListPortCount(Detail.SlotIo, 3, ret);
			}
			return ret.ToArray();
		}

		private void FromSlotToList(ProductBbSlot p, int sl, List<string> pp)
		{
			// Slot is 0-based here but 1-based in the name, so slot index 2 produces S3/P1 and
			// onward. Any value with no case, such as None, adds no names.
			switch (p) {
				case ProductBbSlot.Slot2G230:
				case ProductBbSlot.Slot200M230:
				case ProductBbSlot.Slot200M500:
					pp.Add(String.Format("S{0}/P1", sl + 1));
					pp.Add(String.Format("S{0}/P2", sl + 1));
					pp.Add(String.Format("S{0}/P3", sl + 1));
					pp.Add(String.Format("S{0}/P4", sl + 1));
					pp.Add(String.Format("S{0}/P5", sl + 1));
					break;
				case ProductBbSlot.Slot2G040:
					pp.Add(String.Format("S{0}/P1", sl + 1));
					pp.Add(String.Format("S{0}/P2", sl + 1));
					pp.Add(String.Format("S{0}/P3", sl + 1));
					pp.Add(String.Format("S{0}/P4", sl + 1));
					break;
			}
		}

		private void FromSlotIoToList(ProductBbSlotIo p, int sl, List<string> pp)
		{
			// IO-slot ports are named P4 and P5, not P1 and P2, even though AddPortsBySlotIo
			// creates them with port indexes 0 and 1.
			switch (p) {
				case ProductBbSlotIo.Slot2G000:
					pp.Add(String.Format("S{0}/P4", sl + 1));
					pp.Add(String.Format("S{0}/P5", sl + 1));
					break;
			}
		}

		private void FromSlotToListPortCount(ProductBbSlot p, int sl, List<int> pp)
		{
			// Must add exactly one entry for every slot value so the counts stay aligned with slot
			// positions. A value with no case would shift the later slots.
			switch (p) {
				case ProductBbSlot.Slot2G230:
				case ProductBbSlot.Slot200M230:
				case ProductBbSlot.Slot200M500:
					pp.Add(5);
					break;
				case ProductBbSlot.Slot2G040:
					pp.Add(4);
					break;
				case ProductBbSlot.None:
					pp.Add(0);
					break;
			}
		}

		private void FromSlotIoToListPortCount(ProductBbSlotIo p, int sl, List<int> pp)
		{
			switch (p) {
				case ProductBbSlotIo.None:
					pp.Add(0);
					break;
				case ProductBbSlotIo.Slot2G000:
					pp.Add(2);
					break;
			}
		}

		/// <summary>
		/// Creates one port creator per physical port, with the port index counted inside the slot.
		/// Every creator is passed the complete name and count arrays, recomputed on each call from
		/// Detail, together with the device version.
		/// </summary>
		private void AddPortsBySlot(ProductBbSlot p, int s)
		{
			switch (p) {
				// Ports 0 to 2 are 1000T and ports 3 and 4 are 100FX, which adds up to the 5 ports
				// that FromSlotToListPortCount reports for this slot.
				case ProductBbSlot.Slot200M230:
					// 1000T
					for (int i = 0; i < 3; ++i) {
						var cc = new CfgCreatorPort1000TBb(s, i, GetPortNames(), GetSlotPortCount(), Version);
						AddFromCreator(cc);
					}
					// 100X
					for (int i = 3; i < 5; ++i) {
						var cc = new CfgCreatorPort100FxBb(s, i, GetPortNames(), GetSlotPortCount(), Version);
						AddFromCreator(cc);
					}
					break;
				case ProductBbSlot.Slot2G230:
					// 1000T
					for (int i = 0; i < 3; ++i) {
						var cc = new CfgCreatorPort1000TBb(s, i, GetPortNames(), GetSlotPortCount(), Version);
						AddFromCreator(cc);
					}
					// 1000X
					for (int i = 3; i < 5; ++i) {
						var cc = new CfgCreatorPort1000XBb(s, i, GetPortNames(), GetSlotPortCount(), Version);
						AddFromCreator(cc);
					}
					break;
				case ProductBbSlot.Slot200M500:
					// 100X
					for (int i = 0; i < 5; ++i) {
						var cc = new CfgCreatorPort100FxBb(s, i, GetPortNames(), GetSlotPortCount(), Version);
						AddFromCreator(cc);
					}
					break;
				// Four 1000T ports, matching the count of 4 and the names P1..P4.
				case ProductBbSlot.Slot2G040:
					// 1000T
					for (int i = 0; i < 4; ++i) {
						var cc = new CfgCreatorPort1000TBb(s, i, GetPortNames(), GetSlotPortCount(), Version);
						AddFromCreator(cc);
					}
					break;
			}
		}

		private void AddPortsBySlotIo(ProductBbSlotIo p, int s)
		{
			switch (p) {
				case ProductBbSlotIo.None:
					// None
					break;
				case ProductBbSlotIo.Slot2G000:
					// 1000X
					for (int i = 0; i < 2; ++i) {
						var cc = new CfgCreatorPort1000XBb(s, i, GetPortNames(), GetSlotPortCount(), Version);
						AddFromCreator(cc);
					}
					break;
			}
		}

		/// <summary>
		/// Converts the product value to bytes and parses a detail record from offset 0. It then
		/// creates the ports and the version-dependent switch items. It must run after construction
		/// and only once, since each call adds every creator again.
		/// </summary>
		public void DetailUpdate(DeviceGenerator.ProductIxneren p)
		{
			byte[] data = p.GetBytesFromValue<DeviceGenerator.ProductIxneren>();
			var detail = new ProductDetailIxneren(data, 0);
			this.Detail = detail;
			// Set before the port creators run, because they call GetPortNames and
			// GetSlotPortCount, which return nothing while IsUpdated is false.
			IsUpdated = true;
			// Ports
			if (Version >= 24) {
				// Require V24
				AddPortsBySlot(Detail.Slot1, 0);
				AddPortsBySlot(Detail.Slot2, 1);
				AddPortsBySlot(Detail.Slot3, 2);
				AddPortsBySlotIo(Detail.SlotIo, 3);
			}
			// The port list is built only after all port creators were added. Its size is the
			// number of names, for example 11 in the GetPortNames example.
			_ports = new PortsList(this.GetPortNames().Length, Configs, GetPortNames());
			// Version dependent
			// VERSION 25
			if (Version >= 25) {
				var cc = new CfgCreatorDynamicMacBb(Detail, GetPortNames(), Version);
				AddFromCreator(cc);
			}
			// VERSION 27
			// VLAN in 6097
			if (Version >= 27) {
				// Version 27 adds a fixed 64 VLAN entries with indexes 0 to 63. GenerateOffline
				// later sets each one's Vid equal to its position.
				for (int i = 0; i < 64; ++i) {
					var vlan = new CfgCreatorVlan6097Bb(i, GetPortNames(), GetSlotPortCount(), Version);
					AddFromCreator(vlan);
				}
			}
			// VERSION 32
			// IGMP
			if (Version >= 32) {
				var igmp = new CfgCreatorIgmp();
				AddFromCreator(igmp);
			}
			// On a virtual device the read and write functions are cleared both before and after
			// UpdateConfigs, so neither the update nor the configs it may add keep a device access
			// function.
			if (IsVirtual) {
				foreach (var c in Configs) {
					c.ReadFunc = null;
					c.WriteFunc = null;
				}
			}
			UpdateConfigs();
			if (IsVirtual) {
				foreach (var c in Configs) {
					c.ReadFunc = null;
					c.WriteFunc = null;
				}
				// ReSet to generate correct constructors
				Basic.Version = this.Version;
			}
		}

		/// <summary>
		/// Slots, rings, buses and Ethernet buses are set in AddSlots; Ports stays null until
		/// DetailUpdate.
		/// </summary>
		public SlotList Slots { get { return _slots; } }
		private SlotList _slots = null;

		public RingList Rings { get { return _rings; } }
		/// <summary>
		/// Always reports the LAN_RINGMIX topology, whatever the configuration.
		/// </summary>
		TopologyMode IRingList.Mode { get { return TopologyMode.LAN_RINGMIX; } }
		private RingList _rings = null;

		public BusList Buses { get { return _buses; } }
		private BusList _buses = null;

		public EthernetList Eths { get { return _eths; } }
		private EthernetList _eths = null;

		public PortsList Ports { get { return _ports; } }
		private PortsList _ports = null;
		#endregion

		#region Input/Output

		/// <summary>
		/// Eight input-segment flags named 1 to 8. The size matches the InputSegments default in
		/// GenerateOffline.
		/// </summary>
		protected virtual MultiBools GetInputSegmentsMultiBools()
		{
			var enms = new MultiBools(new bool[8]);
			for (int i = 0; i < enms.Count; ++i) {
				enms[i].Name = string.Format("{0}", i + 1);
			}
			return enms;
		}

		/// <summary>
		/// Sixteen output-device flags named 0 to 15, with entry 0 renamed to D. The size matches
		/// the OutputDevices defaults.
		/// </summary>
		protected virtual MultiBools GetOutputDevicesMultiBools()
		{
			var enms = new MultiBools(new bool[16]);
			for (int i = 0; i < enms.Count; ++i) {
				enms[i].Name = string.Format("{0}", i);
			}
			enms[0].Name = "D";
			return enms;
		}

		/// <summary>
		/// Six output-pin flags named 1 to 6, matching both the OutputPins defaults and the six
		/// outputs per expander.
		/// </summary>
		protected virtual MultiBools GetOutputPinsMultiBools()
		{
			var enms = new MultiBools(new bool[6]);
			for (int i = 0; i < enms.Count; ++i) {
				enms[i].Name = string.Format("{0}", i + 1);
			}
			return enms;
		}

		#region Input
		protected void AddInputCfg(InputPinBaseConfig c, int idx)
		{
			c.Index = idx;
			c.PinName = GetInputName(idx);
			c.PinDevice = GetInputDevice(idx);
			AddCfg(c);
		}

		/// <summary>
		/// Device pins come first, then blocks of 7 per expander, where the seventh pin is TAMPER.
		/// TotalInputsDev is 0 here, so idx 13 gives i = 13, 13 % 7 = 6, which is TAMPER;
		/// GetInputDevice(13) gives 13 / 7 + 1 = EXP2.
		/// </summary>
		protected virtual string GetInputName(int idx)
		{
			if (idx < TotalInputsDev) {
				return string.Format("IN{0}", idx + 1);
			}
			else {
				int i = idx - TotalInputsDev;
				i %= 7;
				if (i == 6) {
					return string.Format("TAMPER");
				}
				else {
					return string.Format("IN{0}", i + 1);
				}
			}
		}

		protected virtual string GetInputDevice(int idx)
		{
			if (idx < TotalInputsDev) {
				return "DEV";
			}
			else {
				int i = idx - TotalInputsDev;
				return String.Format("EXP{0}", i / 7 + 1);
			}
		}

		/// <summary>
		/// 0 + 105 = 105 inputs, that is 15 expanders of 7 pins each, unless a subclass overrides
		/// the device or expander counts.
		/// </summary>
		public virtual int TotalInputs { get { return TotalInputsDev + TotalInputsExp; } }

		protected virtual int TotalInputsDev { get { return 0; } }

		protected int TotalInputsExp = 105;

		/// <summary>
		/// Gives the 0-based pin within the device or expander. GetInputExp gives 0 for the device
		/// and 1-based numbers for expanders. Together they address each pin, for example idx 8
		/// maps to expander 2, pin 1.
		/// </summary>
		protected int GetInputPin(int idx)
		{
			if (idx < TotalInputsDev) {
				return idx;
			}
			else {
				int i = idx - TotalInputsDev;
				return i % 7;
			}
		}

		protected int GetInputExp(int idx)
		{
			if (idx < TotalInputsDev) {
				return 0;
			}
			else {
				int i = idx - TotalInputsDev;
				return i / 7 + 1;
			}
		}

		protected void AddInputs()
		{
			// Each input creator receives the expander and pin numbers plus display names. The
			// list is built after the loop, so it holds every input config.
			for (int index = 0; index < TotalInputs; ++index) {
				var cc = new CfgCreatorInputRingIo(index, GetInputExp(index), GetInputPin(index));
				cc.PinName = GetInputName(index);
				cc.PinDevice = GetInputDevice(index);
				AddFromCreator(cc);
			}
			_inputs = new InputPinList(Configs);
		}

		protected virtual InputPinBaseConfig CreateInput(int idx)
		{
			return new InputPinRingIoConfig();
		}

		protected virtual void SetInputRW(InputPinBaseConfig c, int idx)
		{
			var cc = (InputPinRingIoConfig)c;
			// The description uses its own command code. Negation and PulseDurationMin share the
			// next code and are told apart only by the first argument, 0 or 1.
			SetCfgRW(() => cc.Description, new PgmPinDescription(0, GetInputExp(idx), GetInputPin(idx), 0x4c)); // 76
			SetCfgRW(() => cc.Negation, new PgmInputConfig(0, GetInputExp(idx), GetInputPin(idx), 0x40)); // 64
			SetCfgRW(() => cc.PulseDurationMin, new PgmInputConfig(1, GetInputExp(idx), GetInputPin(idx), 0x40)); // 64
		}

		public InputPinList Inputs { get { return _inputs; } }
		private InputPinList _inputs = null;
		#endregion

		#region Output
		protected void AddOutputCfg(OutputPinBaseConfig c, int idx)
		{
			c.Index = idx;
			c.PinName = GetOutputName(idx);
			c.PinDevice = GetOutputDevice(idx);
			AddCfg(c);
		}

		/// <summary>
		/// Same scheme as inputs but with 6 pins per expander and no special pin: idx 7 gives OUT2
		/// on EXP2.
		/// </summary>
		protected virtual string GetOutputName(int idx)
		{
			if (idx < TotalOutputsDev) {
				return string.Format("OUT{0}", idx + 1);
			}
			else {
				int i = idx - TotalOutputsDev;
				return string.Format("OUT{0}", i % 6 + 1);
			}
		}

		protected virtual string GetOutputDevice(int idx)
		{
			if (idx < TotalOutputsDev) {
				return "DEV";
			}
			else {
				int i = idx - TotalOutputsDev;
				return String.Format("EXP{0}", i / 6 + 1);
			}
		}

		/// <summary>
		/// 0 + 90 = 90 outputs, that is 15 expanders of 6 pins each.
		/// </summary>
		public virtual int TotalOutputs { get { return TotalOutputsDev + TotalOutputsExp; } }

		protected virtual int TotalOutputsDev { get { return 0; } }

		private int TotalOutputsExp = 90;

		protected int GetOutputPin(int idx)
		{
			if (idx < TotalOutputsDev) {
				return idx;
			}
			else {
				int i = idx - TotalOutputsDev;
				return i % 6;
			}
		}

		protected int GetOutputExp(int idx)
		{
			if (idx < TotalOutputsDev) {
				return 0;
			}
			else {
				int i = idx - TotalOutputsDev;
				return i / 6 + 1;
			}
		}

		protected void AddOutputs()
		{
			for (int index = 0; index < TotalOutputs; ++index) {
				var cc = new CfgCreatorOutputRingIo(index, GetOutputExp(index), GetOutputPin(index));
				cc.PinName = GetOutputName(index);
				cc.PinDevice = GetOutputDevice(index);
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
			var cc = (OutputPinRingIoConfig)c;
			// Uses the same description code as inputs, but with first argument 1 instead of 0.
			// The four remaining fields share one code and are told apart by the pairs (0,0),
			// (0,1), (0,2) and (1,0) in the first and fourth arguments.
			SetCfgRW(() => cc.Description, new PgmPinDescription(1, GetOutputExp(idx), GetOutputPin(idx), 0x4c)); // 76
			SetCfgRW(() => cc.Negation, new PgmOutputConfig(0, GetOutputExp(idx), GetOutputPin(idx), 0, 0x42)); // 66
			SetCfgRW(() => cc.ValueOverride, new PgmOutputConfig(0, GetOutputExp(idx), GetOutputPin(idx), 1, 0x42)); // 66
			SetCfgRW(() => cc.Override, new PgmOutputConfig(0, GetOutputExp(idx), GetOutputPin(idx), 2, 0x42)); // 66
			SetCfgRW(() => cc.PulseDuration, new PgmOutputConfig(1, GetOutputExp(idx), GetOutputPin(idx), 0, 0x42)); // 66
		}

		public OutputPinList Outputs { get { return _outputs; } }
		private OutputPinList _outputs = null;
		#endregion

		#region Remap
		protected void AddRemapCfg(RemapRingIoConfig c, int idx)
		{
			c.Index = idx;
			c.PinName = GetRemapName(idx);
			c.PinDevice = GetRemapDevice(idx);
			c.SetTemplate(() => c.InputSegments, GetInputSegmentsMultiBools());
			c.SetTemplate(() => c.OutputDevices, GetOutputDevicesMultiBools());
			c.SetTemplate(() => c.OutputPins, GetOutputPinsMultiBools());
			AddCfg(c);
		}

		/// <summary>
		/// The first TotalRemapDev (2) entries belong to the device and are named IN1 and IN2.
		/// After them come blocks of 8 per expander, where positions 6 and 7 are TAMPER and ACTIVE.
		/// For example, idx 9 gives i = 7, which is ACTIVE on EXP1, and idx 10 gives i = 8, which
		/// wraps to IN1 on EXP2.
		/// </summary>
		protected virtual string GetRemapName(int idx)
		{
			if (idx < TotalRemapDev) {
				switch (idx) {
					case 0: return string.Format("IN1");
					case 1: return string.Format("IN2");
					default: return string.Format("IN{0}", idx + 1);
				}
			}
			else {
				int i = idx - TotalRemapDev;
				i %= 8;
				switch (i) {
					case 6: return string.Format("TAMPER");
					case 7: return string.Format("ACTIVE");
					default: return string.Format("IN{0}", i + 1);
				}
			}
		}

		protected virtual string GetRemapDevice(int idx)
		{
			if (idx < TotalRemapDev) {
				return "DEV";
			}
			else {
				int i = idx - TotalRemapDev;
				return String.Format("EXP{0}", i / 8 + 1);
			}
		}

		/// <summary>
		/// 2 device entries + 120 expander entries = 122 remap entries, that is 15 expanders of 8.
		/// </summary>
		public virtual int TotalRemap { get { return TotalRemapDev + TotalRemapExp; } }

		private int TotalRemapDev = 2;

		private int TotalRemapExp = 120;

		protected int GetRemapPin(int idx)
		{
			if (idx < TotalRemapDev) {
				return idx;
			}
			else {
				int i = idx - TotalRemapDev;
				return i % 8;
			}
		}

		protected int GetRemapExp(int idx)
		{
			if (idx < TotalRemapDev) {
				return 0;
			}
			else {
				int i = idx - TotalRemapDev;
				return i / 8 + 1;
			}
		}

		protected void AddRemap()
		{
			// The creators are run first. The templates are then applied in a second pass over
			// every RemapRingIo2Config in Configs, so the flag names and sizes come from the three
			// MultiBools helpers above.
			for (int index = 0; index < TotalRemap; ++index) {
				var cc = new CfgCreatorRemapRinIo2(index, GetRemapExp(index), GetRemapPin(index));
				cc.PinName = GetRemapName(index);
				cc.PinDevice = GetRemapDevice(index);
				AddFromCreator(cc);
			}
			// Templates
			foreach (var c in this.Configs) {
				if (c is RemapRingIo2Config) {
					var cc = (RemapRingIo2Config)c;
					cc.SetTemplate(() => cc.InputSegments, GetInputSegmentsMultiBools());
					cc.SetTemplate(() => cc.OutputDevices, GetOutputDevicesMultiBools());
					cc.SetTemplate(() => cc.OutputPins, GetOutputPinsMultiBools());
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
			// All five remap fields share one command code and differ only in the third argument,
			// 0 to 4. The device entries use expander 0.
			SetCfgRW(() => c.OutputDevices, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 0, 0x44));
			SetCfgRW(() => c.OutputPins, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 1, 0x44));
			SetCfgRW(() => c.Negation, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 2, 0x44));
			SetCfgRW(() => c.Mode, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 3, 0x44));
			SetCfgRW(() => c.InputSegments, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 4, 0x44));
		}

		public RemapList Remap { get { return _remap; } }
		private RemapList _remap = null;
		#endregion

		#region Segment
		protected void AddSegmentCfg(SegmentRingIoConfig c, int idx)
		{
			c.Index = idx;
			c.PinName = GetSegmentName(idx);
			c.PinDevice = GetSegmentDevice(idx);
			c.SetTemplate(() => c.OutputDevices, GetOutputDevicesMultiBools());
			c.SetTemplate(() => c.OutputPins, GetOutputPinsMultiBools());
			AddCfg(c);
		}

		/// <summary>
		/// Segments have empty names. Their devices are numbered from 0, so the 8 segments are DEV0
		/// to DEV7.
		/// </summary>
		protected virtual string GetSegmentName(int idx)
		{ return ""; }

		protected virtual string GetSegmentDevice(int idx)
		{ return string.Format("DEV{0}", idx); }

		public virtual int TotalSegments { get { return 8; } }

		protected void AddSegments()
		{
			for (int index = 0; index < TotalSegments; ++index) {
				var cc = new CfgCreatorSegment(index);
				AddFromCreator(cc);
			}
			// Names, devices and templates are set after the creators ran, using each config's own
			// Index, on every SegmentRingIoConfig found in Configs.
			foreach (var c in this.Configs) {
				if (c is SegmentRingIoConfig) {
					var cc = (SegmentRingIoConfig)c;
					cc.PinName = GetSegmentName(cc.Index);
					cc.PinDevice = GetSegmentDevice(cc.Index);
					cc.SetTemplate(() => cc.OutputDevices, GetOutputDevicesMultiBools());
					cc.SetTemplate(() => cc.OutputPins, GetOutputPinsMultiBools());
				}
			}
			_segments = new SegmentList(Configs);
		}

		public SegmentList Segments { get { return _segments; } }
		private SegmentList _segments = null;
		#endregion
		#endregion

		#region Cache
		protected override void InstallCacheCon()
		{
			// With no connection there is nothing to cache. Otherwise the existing cache list is
			// cleared, so this backbone cache is the only one installed.
			if (Con == null)
				return;
			Con.ClearCacheList();
			Con.AddCacheList(new PhyBbCacheCon());
		}
		#endregion

		#region Offline
		/// <summary>
		/// Writes default values into a configurator built for this device and version, then saves
		/// them as the cached defaults. The direct casts require the config types this class
		/// creates for the same version; a different type throws InvalidCastException.
		/// </summary>
		public void GenerateOffline(DeviceConfigurator dc)
		{
			dc.Basic.Product = DeviceGenerator.ProductIxneren.DeviceBackbone22;
			dc.Basic.Version = this.Version;
			dc.Basic.Description = "IXNEREN, s. r. o.";
			dc.Basic.Serial = "20101231412345";
			dc.Ip.Ip = IpAddr.Parse("10.132.255.255");
			dc.Ip.Mask = IpMask.Parse("255.0.0.0");
			dc.Ip.Gw = IpAddr.Parse("10.1.0.1");
			dc.Ip.IcmpReply = true;
			dc.Ip.IpManagement = true;
			// Slots
			for (int i = 0; i < 4; ++i) {
				((SlotBbConfig)dc.Slots[i]).Serial = "20101231412345";
			}
			// Rings 
			for (int i = 0; i < 4; ++i) {
				((RingIxnerenConfig)dc.Rings[i]).RingId = 1 + i;
				((RingIxnerenConfig)dc.Rings[i]).Enabled = false;
				((RingIxnerenConfig)dc.Rings[i]).Master = false;
			}
			// Busses
			for (int i = 0; i < 2; ++i) {
				var c = (BusSwitchEV22Config)dc.Buses[i];
				c.Mode = BusModeSwitchEV22.Rs485;
				c.DevExpcMap = BusDevExpcMap.None;
				c.Speed = BusSpeed57k6.Baud9600;
				c.DataBits = 8;
			}
			// Ethernet Buses
			for (int i = 0; i < 2; ++i) {
				if (Version >= 28) {
					var c = (EthernetBbBusV28Config)dc.Eths[i];
					// Settings for backbone and coupler v25+
					c.TcpPortBus = 0;
					// Each bus gets its own multicast receive address, .11 for bus 0 and .12 for
					// bus 1, with a matching segment id of 1 or 2. The four transmit addresses are
					// left at 0.0.0.0.
					c.RxAddr = IpAddr.Parse(string.Format("239.192.168.{0}", i + 11));
					c.TxAddr1 = IpAddr.Parse("0.0.0.0");
					c.TxAddr2 = IpAddr.Parse("0.0.0.0");
					c.TxAddr3 = IpAddr.Parse("0.0.0.0");
					c.TxAddr4 = IpAddr.Parse("0.0.0.0");
					c.SegmentId = i + 1;
				}
				else {
					var c = (EthernetBbBusV22Config)dc.Eths[i];
					c.TcpPortBus = 10485;
				}
			}
			// Ports
			int portsCount = dc.Ports.Count;
			for (int i = 0; i < portsCount; ++i) {
				if (Version >= 29) {
					// Port control 1000T
					if (dc.Ports[i].Control != null && dc.Ports[i].Control.GetType().Equals(typeof(PortControl1000TBbConfig))) {
						var pc = (PortControl1000TBbConfig)dc.Ports[i].Control;
						pc.Advertise1000Fdx = true;
						pc.Advertise1000Hdx = true;
						pc.Advertise100Fdx = true;
						pc.Advertise100Hdx = true;
						pc.Advertise10Fdx = true;
						pc.Advertise10Hdx = true;
						pc.AutoMdi = true;
						pc.AutoNeg = true;
						pc.ForcedMdi = true;
						pc.ForcedSpeed = PortSpeed1000T.Speed1000Fdx;
						pc.PowerDown = false;
					}
				}
				// Port rate
				if (Version >= 30) {
					if (dc.Ports[i].RateIn != null && dc.Ports[i].RateIn.GetType().Equals(typeof(PortRateIn6097Config))) {
						var pri = (PortRateIn6097Config)dc.Ports[i].RateIn;
						pri.Limit = 0;
						pri.RateLimit = false;
					}
					if (dc.Ports[i].RateOut != null && dc.Ports[i].RateOut.GetType().Equals(typeof(PortRateOut6097Config))) {
						var pro = (PortRateOut6097Config)dc.Ports[i].RateOut;
						pro.Limit = 0;
					}
				}
				// PortVlan
				if (Version >= 25) {
					var pv = (PortVlanBbV25Config)dc.Ports[i].Vlan;
					pv.Priority = 0;
					pv.DefaultVid = 1;
					pv.DiscardTag = false;
					pv.DiscardUnTag = false;
					pv.ForceVid = false;
					pv.Mode = PortVlan6097Mode.Disabled;
					// Port PortVlanConfig Membership
					var mb = new MultiBools(portsCount, false);
					for (int j = 0; j < portsCount; ++j) {
						mb[j].Value = (i == j ? false : true);
					}
					pv.Membership = mb;
				}
				else {
					var pv = (PortVlanBbConfig)dc.Ports[i].Vlan;
					pv.Priority = 0;
					pv.DefaultVid = 1;
					pv.DiscardTag = false;
					pv.DiscardUnTag = false;
					pv.ForceVid = false;
					pv.Mode = PortVlan6097Mode.Disabled;
				}
				// Common v22
				var pa = (PortAtuBbConfig)dc.Ports[i].Atu;
				pa.EgressMode = PortAtu6097EgressMode.All;
				pa.LearnDisable = false;
				pa.MapUsingDa = true;
			}
			if (Version >= 27) {
				// Each VLAN takes its position as its Vid, is disabled, and gets one Unmodified
				// membership per port.
				for (int i = 0; i < dc.Vlan.Count; ++i) {
					var vlan = (Vlan6097Config)dc.Vlan[i];
					vlan.Vid = i;
					vlan.Enabled = false;
					vlan.OverridePriority = false;
					vlan.Priority = 0;
					Enum[] membs = new Enum[portsCount];
					for (int j = 0; j < membs.Length; ++j) {
						membs[j] = Vlan6097Membership.Unmodified;
					}
					vlan.Memberships = new MultiEnums(membs);
				}
			}
			// INPUT/OUTPUT for v28
			if (Version >= 28) {
				for (int i = 0; i < dc.Inputs.Count; ++i) {
					var io = (InputPinRingIoConfig)dc.Inputs[i];
					io.Negation = false;
					io.PulseDurationMin = 0;
					io.Description = "";
				}
				for (int i = 0; i < dc.Outputs.Count; ++i) {
					var io = (OutputPinRingIoConfig)dc.Outputs[i];
					io.Negation = false;
					io.Override = false;
					io.ValueOverride = false;
					io.PulseDuration = 0;
					io.Description = "";
				}
				for (int i = 0; i < dc.Segments.Count; ++i) {
					var io = (SegmentRingIoConfig)dc.Segments[i];
					io.Mode = RemapRingIoMode.And;
					io.Negation = false;
					io.OutputDevices = new MultiBools(16, false);
					io.OutputPins = new MultiBools(6, false);
					io.Segment = 0;
				}
				for (int i = 0; i < dc.Remap.Count; ++i) {
					var io = (RemapRingIo2Config)dc.Remap[i];
					io.Mode = RemapRingIo2Mode.And;
					io.Negation = false;
					io.InputSegments = new MultiBools(8, false);
					io.OutputDevices = new MultiBools(16, false);
					io.OutputPins = new MultiBools(6, false);
				}
			}
			// v32
			if (Version >= 32) {
				var c = (IgmpV24Config)dc.Igmp;
				c.Enabled = false;
			}
			// Stores the values just set as the cached default state.
			dc.SaveCacheDefault();
		}
		#endregion

		#region Tools

		/// <summary>
		/// Labels each VLAN and port-VLAN membership entry with the name of the port at the same
		/// position. It requires dc.Ports to have at least as many entries as each membership list.
		/// </summary>
		public static void RepairPortnames(DeviceConfigurator dc)
		{
			foreach (var h in dc.Configs.OfType<Vlan6097Config>()) {
				for (int index = 0; index < h.Memberships.Count; ++index) {
					h.Memberships[index].Name = dc.Ports[index].PortName;
				}
			}
			foreach (var h in dc.Configs.OfType<PortVlanBbV25Config>()) {
				for (int index = 0; index < h.Membership.Count; ++index) {
					h.Membership[index].Name = dc.Ports[index].PortName;
				}
			}
		}

		#endregion
	}

}
