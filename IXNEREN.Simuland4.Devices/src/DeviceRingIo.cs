/*
 * Builds the full configuration set of a ring I/O device. InitConfig runs the Add steps in a fixed
 * order. Each step creates configs through a virtual Create method, names and appends them with
 * AddCfg, and binds their properties to register descriptors through a virtual Set...RW method.
 * Pins and remap entries are flat index ranges: the first indexes belong to the device and the
 * rest fall into fixed-size expander blocks. Single-instance configs are found again by type.
 */
using System;
using System.Linq;




namespace IXNEREN.Simuland4.Devices
{
	public class DeviceRingIo : DeviceIxnerenIp, IInputsList, IOutputsList, IRemapList, ISegmentsList, ISupplyConfig, IBusConfig, IPortsList
	{
		#region Constructors

		public DeviceRingIo () : base()
		{
		}

		public DeviceRingIo(int v) : base(v)
		{
		}

		public DeviceRingIo(int v, string con) : base(v, con)
		{
		}

		public DeviceRingIo(int v, Connection con) : base(v, con)
		{
		}

		#endregion Constructors

		#region INIT CONFIG

		/// <summary>
		/// Each Add step builds its list wrapper from Configs right after appending its own
		/// configs, so Inputs, Outputs, Remap and Segments return null until InitConfig has reached
		/// that step.
		/// </summary>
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
		}

		#region ETHERNET
		protected void AddEthernet()
		{
			var c = CreateEthernet();
			AddCfg(c);
			SetEthernetRW(c);
		}

		virtual protected EthernetRingIoV3Config CreateEthernet()
		{
			return new EthernetRingIoV3Config();
		}

		virtual protected void SetEthernetRW(EthernetRingIoV3Config c)
		{
			// SegmentId shares code 0x4A with the bus settings in SetBusRW, which use 0x01 to 0x03
			// while this uses 0x04; the nine transmit addresses use zero-based slots 0x00 to 0x08
			// under 0x48.
			SetCfgRW(() => c.SegmentId, new PgmGlobal(0x04, typeof(int), 0x4A));
			SetCfgRW(() => c.RxAddr, new PgmRxAddr(0x46));
			SetCfgRW(() => c.TxAddr1, new PgmTxAddr(0x00, 0x48));
			SetCfgRW(() => c.TxAddr2, new PgmTxAddr(0x01, 0x48));
			SetCfgRW(() => c.TxAddr3, new PgmTxAddr(0x02, 0x48));
			SetCfgRW(() => c.TxAddr4, new PgmTxAddr(0x03, 0x48));
			SetCfgRW(() => c.TxAddr5, new PgmTxAddr(0x04, 0x48));
			SetCfgRW(() => c.TxAddr6, new PgmTxAddr(0x05, 0x48));
			SetCfgRW(() => c.TxAddr7, new PgmTxAddr(0x06, 0x48));
			SetCfgRW(() => c.TxAddr8, new PgmTxAddr(0x07, 0x48));
			SetCfgRW(() => c.TxAddr9, new PgmTxAddr(0x08, 0x48));
		}

		public EthernetRingIoV3Config Ethernet
		{
			get
			{
				// Single throws unless Configs holds exactly one EthernetRingIoV3Config, so a
				// subclass adding a second one breaks this accessor.
				return Configs.Where(c => c is EthernetRingIoV3Config).Single() as EthernetRingIoV3Config;
			}
		}

		#endregion
		#region INPUT

		/// <summary>
		/// Eight entries named "1" to "8", one per segment; each call returns a new instance, so no
		/// two configs share a template.
		/// </summary>
		virtual protected MultiBools GetInputSegmentsMultiBools()
		{
			MultiBools a = new MultiBools(new bool[8]);
			for ( int i = 0; i < a.Count; i++ )
				a[i].Name = String.Format("{0}", i + 1);
			return a;
		}

		virtual protected MultiBools GetOutputDevicesMultiBools()
		{
			// Sixteen entries: index 0 is named "D" and the rest carry their index, matching the
			// expander numbers 0 (device) to 15 that GetOutputExp yields for 2 device and 90
			// expander outputs.
			MultiBools a = new MultiBools(new bool[16]);
			for ( int i = 0; i < a.Count; i++ )
				a[i].Name = String.Format("{0}", i);
			a[0].Name = String.Format("D");

			return a;
		}

		virtual protected MultiBools GetOutputPinsMultiBools()
		{
			// Six entries, one per output pin of an expander block.
			MultiBools a = new MultiBools(new bool[6]);
			for ( int i = 0; i < a.Count; i++ )
				a[i].Name = String.Format("{0}", i + 1);
			return a;
		}

		protected void AddInputCfg(InputPinBaseConfig c, int idx)
		{
			c.Index = idx;
			c.PinName = GetInputName(idx);
			c.PinDevice = GetInputDevice(idx);
			AddCfg(c);
		}

		/// <summary>
		/// Indexes below TotalInputsDev are device inputs; the rest form blocks of seven per
		/// expander, six inputs and then TAMPER. With TotalInputsDev 2, idx 8 gives (8-2)%7 = 6,
		/// TAMPER on EXP1, and idx 9 gives IN1 on EXP2.
		/// </summary>
		virtual protected string GetInputName(int idx)
		{
			if ( idx < TotalInputsDev )
				return String.Format("IN{0}", idx + 1);
			int pin = idx - TotalInputsDev;
			pin %= 7;
			if ( pin == 6 )
				return String.Format("TAMPER");
			return String.Format("IN{0}", pin + 1);
		}

		/// <summary>
		/// Expander numbers are one-based: idx 2 to 8 give EXP1 and idx 9 to 15 give EXP2.
		/// </summary>
		virtual protected string GetInputDevice(int idx)
		{
			if ( idx < TotalInputsDev )
				return String.Format("DEV");
			int pin = idx - TotalInputsDev;
			return String.Format("EXP{0}", pin / 7 + 1);
		}

		virtual public int TotalInputs
		{
			get
			{
				return TotalInputsDev + TotalInputsExp;
			}
		}

		protected int GetInputPin(int idx)
		{
			if ( idx < TotalInputsDev )
				return idx;
			return ( idx - TotalInputsDev ) % 7;
		}

		/// <summary>
		/// Gives 0 for device inputs, otherwise the same number GetInputDevice puts after EXP.
		/// </summary>
		protected int GetInputExp(int idx)
		{
			if ( idx < TotalInputsDev )
				return 0;
			return ( idx - TotalInputsDev ) / 7 + 1;
		}

		/// <summary>
		/// These defaults give 107 inputs, fifteen full seven-input blocks; unlike the output and
		/// remap counts they are protected, and every input name, device and register mapping reads
		/// this split.
		/// </summary>
		protected int TotalInputsDev = 2;
		protected int TotalInputsExp = 105;

		protected void AddInputs()
		{
			for ( int i = 0; i < TotalInputs; i++ )
			{
				var c = CreateInput(i);
				AddInputCfg(c, i);
				SetInputRW(c, i);
			}
			_inputs = new InputPinList(Configs);
		}

		virtual protected InputPinBaseConfig CreateInput(int idx)
		{
			return new InputPinRingIoConfig();
		}

		/// <summary>
		/// The cast requires CreateInput to return an InputPinRingIoConfig; a subclass overriding
		/// CreateInput with another type must also override this method, or it throws
		/// InvalidCastException.
		/// </summary>
		virtual protected void SetInputRW(InputPinBaseConfig c, int idx)
		{
			var cc = (InputPinRingIoConfig)c;
			// Description passes 0 as first argument where SetOutputRW passes 1; Negation and
			// PulseDurationMin share code 0x40 and differ only by the first argument.
			SetCfgRW(() => cc.Description, new PgmPinDescription(0, GetInputExp(idx), GetInputPin(idx), 0x4c));
			SetCfgRW(() => cc.Negation, new PgmInputConfig(0, GetInputExp(idx), GetInputPin(idx), 0x40));
			SetCfgRW(() => cc.PulseDurationMin, new PgmInputConfig(1, GetInputExp(idx), GetInputPin(idx), 0x40));
		}

		private InputPinList _inputs;

		public InputPinList Inputs
		{
			get
			{
				return _inputs;
			}
		}

		#endregion
		#region OUTPUT

		protected void AddOutputCfg(OutputPinBaseConfig c, int idx)
		{
			c.Index = idx;
			c.PinName = GetOutputName(idx);
			c.PinDevice = GetOutputDevice(idx);
			AddCfg(c);
		}

		/// <summary>
		/// Same split as inputs, but with six outputs per expander and no TAMPER slot: with
		/// TotalOutputsDev 2, idx 7 gives (7-2)%6+1, OUT6 on EXP1, and idx 8 gives OUT1 on EXP2.
		/// </summary>
		virtual protected string GetOutputName(int idx)
		{
			if ( idx < TotalOutputsDev )
				return String.Format("OUT{0}", idx + 1);
			int pin = idx - TotalOutputsDev;
			return String.Format("OUT{0}", pin % 6 + 1);
		}

		virtual protected string GetOutputDevice(int idx)
		{
			if ( idx < TotalOutputsDev )
				return String.Format("DEV");
			int pin = idx - TotalOutputsDev;
			return String.Format("EXP{0}", pin / 6 + 1);
		}

		virtual public int TotalOutputs
		{
			get
			{
				return TotalOutputsDev + TotalOutputsExp;
			}
		}

		protected int GetOutputPin(int idx)
		{
			if ( idx < TotalOutputsDev )
				return idx;
			return ( idx - TotalOutputsDev ) % 6;
		}

		protected int GetOutputExp(int idx)
		{
			if ( idx < TotalOutputsDev )
				return 0;
			return ( idx - TotalOutputsDev ) / 6 + 1;
		}

		
		/// <summary>
		/// 2 + 90 = 92 outputs, fifteen blocks of six; private, so a subclass cannot assign them.
		/// </summary>
		private int TotalOutputsDev = 2;
		private int TotalOutputsExp = 90;

		protected void AddOutputs()
		{
			for ( int i = 0; i < TotalOutputs; i++ )
			{
				var c = CreateOutput(i);
				AddOutputCfg(c, i);
				SetOutputRW(c, i);
			}
			_outputs = new OutputPinList(Configs);
		}

		virtual protected OutputPinBaseConfig CreateOutput(int idx)
		{
			return new OutputPinRingIoConfig();
		}

		virtual protected void SetOutputRW(OutputPinBaseConfig c, int idx)
		{
			// The cast needs CreateOutput to return an OutputPinRingIoConfig. The four pin
			// settings share code 0x42 and are told apart by the first and fourth arguments:
			// (0,0), (0,1), (0,2) and (1,0).
			var cc = (OutputPinRingIoConfig)c;
			SetCfgRW(() => cc.Description, new PgmPinDescription(1, GetOutputExp(idx), GetOutputPin(idx), 0x4C));
			SetCfgRW(() => cc.Negation, new PgmOutputConfig(0, GetOutputExp(idx), GetOutputPin(idx), 0, 0x42));
			SetCfgRW(() => cc.ValueOverride, new PgmOutputConfig(0, GetOutputExp(idx), GetOutputPin(idx), 1, 0x42));
			SetCfgRW(() => cc.Override, new PgmOutputConfig(0, GetOutputExp(idx), GetOutputPin(idx), 2, 0x42));
			SetCfgRW(() => cc.PulseDuration, new PgmOutputConfig(1, GetOutputExp(idx), GetOutputPin(idx), 0, 0x42));
		}

		private OutputPinList _outputs;

		public OutputPinList Outputs
		{
			get
			{
				return _outputs;
			}
		}

		#endregion
		#region REMAP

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
		/// Every branch of the first switch names device entries IN plus idx + 1. Expander entries
		/// come in blocks of eight: six inputs, TAMPER, then ACTIVE. With TotalRemapDev 2, idx 17
		/// gives (17-2)%8 = 7, ACTIVE on EXP2.
		/// </summary>
		virtual protected string GetRemapName(int idx)
		{
			if ( idx < TotalRemapDev )
			{
				switch ( idx )
				{
					case 0:
						return String.Format("IN1");
					case 1:
						return String.Format("IN2");
					default:
						return String.Format("IN{0}", idx + 1);
				}
			}
			int pin = idx - TotalRemapDev;
			pin %= 8;
			switch ( pin )
			{
				case 6:
					return String.Format("TAMPER");
				case 7:
					return String.Format("ACTIVE");
				default:
					return String.Format("IN{0}", pin + 1);
			}
		}

		virtual protected string GetRemapDevice(int idx)
		{
			if ( idx < TotalRemapDev )
				return String.Format("DEV");
			int pin = idx - TotalRemapDev;
			return String.Format("EXP{0}", pin / 8 + 1);
		}

		virtual public int TotalRemap
		{
			get
			{
				return TotalRemapDev + TotalRemapExp;
			}
		}

		protected int GetRemapPin(int idx)
		{
			if ( idx < TotalRemapDev )
				return idx;
			return ( idx - TotalRemapDev ) % 8;
		}

		protected int GetRemapExp(int idx)
		{
			if ( idx < TotalRemapDev )
				return 0;
			return ( idx - TotalRemapDev ) / 8 + 1;
		}

		
		/// <summary>
		/// 2 + 120 = 122 entries, fifteen blocks of eight, the same expander count as inputs and
		/// outputs.
		/// </summary>
		private int TotalRemapDev = 2;
		private int TotalRemapExp = 120;

		protected void AddRemap()
		{
			for ( int i = 0; i < TotalRemap; i++ )
			{
				var c = CreateRemap(i);
				AddRemapCfg(c, i);
				SetRemapRW(c, i);
			}
			_remap = new RemapList(Configs);
		}

		virtual protected RemapRingIoConfig CreateRemap(int idx)
		{
			return new RemapRingIoConfig();
		}

		virtual protected void SetRemapRW(RemapRingIoConfig c, int idx)
		{
			// All remap settings share code 0x44 and differ by the third argument, 0 to 4;
			// GetRemapExp and GetRemapPin select the entry.
			SetCfgRW(() => c.OutputDevices, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 0, 0x44));
			SetCfgRW(() => c.OutputPins, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 1, 0x44));
			SetCfgRW(() => c.Negation, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 2, 0x44));
			SetCfgRW(() => c.Mode, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 3, 0x44));
			SetCfgRW(() => c.InputSegments, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 4, 0x44));
		}

		private RemapList _remap;

		public RemapList Remap
		{
			get
			{
				return _remap;
			}
		}

		#endregion
		#region SEGMENT

		protected void AddSegmentCfg(SegmentRingIoConfig c, int idx)
		{
			c.Index = idx;
			c.PinName = GetSegmentName(idx);
			c.PinDevice = GetSegmentDevice(idx);

			c.SetTemplate(() => c.OutputDevices, GetOutputDevicesMultiBools());
			c.SetTemplate(() => c.OutputPins, GetOutputPinsMultiBools());

			AddCfg(c);
		}

		virtual protected string GetSegmentName(int idx)
		{
			return String.Empty;
		}

		/// <summary>
		/// Zero-based, unlike the one-based EXP numbers: the eight segments are DEV0 to DEV7.
		/// </summary>
		virtual protected string GetSegmentDevice(int idx)
		{
			return String.Format("DEV{0}", idx);
		}

		virtual public int TotalSegments
		{
			get { return 8; }
		}

		protected void AddSegments()
		{
			for ( int i = 0; i < TotalSegments; i++ )
			{
				var c = CreateSegment(i);
				AddSegmentCfg(c, i);
				SetSegmentRW(c, i);
			}
			_segments = new SegmentList(Configs);
		}

		virtual protected SegmentRingIoConfig CreateSegment(int idx)
		{
			return new SegmentRingIoConfig();
		}

		virtual protected void SetSegmentRW(SegmentRingIoConfig c, int idx)
		{
			// Settings share code 0x4E and differ by the second argument, 0 to 4, in the remap
			// field order, except that the last one is Segment instead of InputSegments.
			SetCfgRW(() => c.OutputDevices, new PgmSegment(idx, 0, 0x4E));
			SetCfgRW(() => c.OutputPins, new PgmSegment(idx, 1, 0x4E));
			SetCfgRW(() => c.Negation, new PgmSegment(idx, 2, 0x4E));
			SetCfgRW(() => c.Mode, new PgmSegment(idx, 3, 0x4E));
			SetCfgRW(() => c.Segment, new PgmSegment(idx, 4, 0x4E));
		}

		private SegmentList _segments;

		public SegmentList Segments
		{
			get
			{
				return _segments;
			}
		}

		#endregion
		#region SUPPLY

		protected void AddSupply()
		{
			var c = CreateSupply();
			AddCfg(c);
			SetSupplyRW(c);
		}

		virtual protected SupplyPriSecStatus CreateSupply()
		{
			return new SupplyPriSecStatus();
		}

		virtual protected void SetSupplyRW(SupplyPriSecStatus c)
		{
			c.SetReadCache(false);
			// Primary readings use 0x00 to 0x02 and secondary readings 0x10 to 0x12, each in
			// average, minimum, maximum order.
			SetCfgRW(() => c.PrimaryAvg, new PgmSupply(0x00));
			SetCfgRW(() => c.PrimaryMin, new PgmSupply(0x01));
			SetCfgRW(() => c.PrimaryMax, new PgmSupply(0x02));
			SetCfgRW(() => c.SecondaryAvg, new PgmSupply(0x10));
			SetCfgRW(() => c.SecondaryMin, new PgmSupply(0x11));
			SetCfgRW(() => c.SecondaryMax, new PgmSupply(0x12));
		}

		public SupplyPriSecStatus Supply
		{
			get
			{
				return Configs.Where(c => c is SupplyPriSecStatus).Single() as SupplyPriSecStatus;
			}
		}

		#endregion
		#region BUS
		protected void AddBus()
		{
			var c = CreateBus();
			AddCfg(c);
			SetBusRW(c);
		}

		virtual protected BusRingIoConfig CreateBus()
		{
			return new BusRingIoConfig();
		}

		virtual protected void SetBusRW(BusRingIoConfig c)
		{
			// Each setting is typed by the second argument and stored under code 0x4A at
			// sub-indexes 0x01 to 0x03, next to SegmentId at 0x04.
			SetCfgRW(() => c.Mode, new PgmGlobalIo(0x01, typeof(BusFuncRingIo), 0x4A));
			SetCfgRW(() => c.Port, new PgmGlobalIo(0x02, typeof(BusModeRingIo), 0x4A));
			SetCfgRW(() => c.Speed, new PgmGlobalIo(0x03, typeof(BusSpeed57k6), 0x4A));
		}

		public BusLan485V9Config Bus
		{
			get
			{
				return Configs.Where(c => c is BusLan485V9Config).Single() as BusLan485V9Config;
			}
		}
		#endregion
		#region PORTS

		/// <summary>
		/// Returns a new one-element array on every read, and Ports wraps a new PortsList each
		/// time, so nothing here is cached.
		/// </summary>
		public string[] PortNamesPublic
		{
			get
			{
				return new string[]{"LAN"};
			}
		}

		public PortsList Ports
		{
			get
			{
				return new PortsList(PortNamesPublic);
			}
		}

		#endregion
		#endregion INIT CONFIG
	}
}
