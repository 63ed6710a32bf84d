/*
 * Builds the configuration list for this device type and picks which config creators to add by
 * Version. InitConfig runs the base setup, then takes one of two paths. From Version 32 it adds
 * supply, DNS, SNMP, IP watch, SNTP, SMTP, bus and Ethernet configs and ends with AddExtension.
 * Below 32 it adds indexed input, output, remap and segment configs plus older bus, Ethernet and
 * temperature configs. Indexed configs map a flat index onto device entries followed by fixed-size
 * expander groups, and the typed list properties wrap Configs once the matching Add method has
 * run.
 */
namespace IXNEREN.Simuland4.Devices
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using IXNEREN.Share;

    public class DeviceLan485Mini : DeviceIxnerenIp, IEthernetConfig, IInputsList, IOutputsList, IRemapList, ISegmentsList, ISupplyConfig, IBusConfig, IPortsList
	{
        /// <summary>
        /// These list fields stay null until AddInputs, AddOutputs, AddRemap, AddSegments or, for
        /// _ipWatch, the Version 32 branch of InitConfig fills them, so each one is set on only one
        /// of the two InitConfig paths.
        /// </summary>
        private InputPinList	_inputs		= null;
        private OutputPinList _outputs = null;
        private RemapList _remap = null;
        private SegmentList _segments = null;
        private IpWatchList _ipWatch = null;

        /// <summary>
        /// Expander sizes follow the index math below: inputs take 7 slots per expander (105 = 15 x
        /// 7), outputs 6 (90 = 15 x 6) and remaps 8 (120 = 15 x 8), so all three cover 15
        /// expanders.
        /// </summary>
        protected int TotalInputsExp	= 15 + 3 * 30;
		private int TotalOutputsExp		= 15 * 6;
        /// <summary>
        /// The device remap entries come first, so every expander remap index is shifted by this
        /// count before the modulo and division.
        /// </summary>
        private int TotalRemapDev = 2;   // IN1, IN2
        private int TotalRemapExp = 15 * 8;

        public DeviceLan485Mini()               : base(){}
		public DeviceLan485Mini(int v)          : base(v){}
		public DeviceLan485Mini(int v, string con) : base(v, con) {  }
		public DeviceLan485Mini(int v, Connection con) : base(v, con) {  }

		/// <summary>
		/// The Version 32 branch returns early, so the fixed input, output, remap and segment setup
		/// further down only runs below Version 32.
		/// </summary>
		protected override void InitConfig()
		{
            base.InitConfig();

			// From version 37 the inherited IpIxnerenConfig is swapped for the V55 layout plus
			// five slot configs; the Count check keeps Remove from running when the base added
			// none.
			if ( this.Version >= 37 && this.Configs.OfType<IpIxnerenConfig>().Count() > 0) {

				// SingleOrDefault throws if more than one IpIxnerenConfig exists, so the base must
				// add at most one.
				this.Configs.Remove(this.Configs.OfType<IpIxnerenConfig>().SingleOrDefault());

				CfgCreatorIpIxnerenV55 ixnerenCreatorV55 = new CfgCreatorIpIxnerenV55();
				this.AddFromCreator( ixnerenCreatorV55 );

				for ( int i = 0 ; i < 5 ; i++ ) {
					CfgCreatorRAIpV01 ra = new CfgCreatorRAIpV01( i, string.Format("Slot {0}", i+1));
					this.AddFromCreator( ra );
				}
			}
			
			// Configurations
			if (this.Version >= 32) {
				// Version 40 and later take the SNMP supply config; Versions 32 to 39 take the
				// CfgCreatorSupplyPriSec one.
				if ( this.Version >= 40) {
					CfgCreatorSupplySNMP supply40 = new CfgCreatorSupplySNMP();
					this.AddFromCreator(supply40);
				} else {
					CfgCreatorSupplyPriSec priSec = new CfgCreatorSupplyPriSec();
					this.AddFromCreator(priSec);
				}

				CfgCreatorDnsIxneren dnsIxneren = new CfgCreatorDnsIxneren();
				this.AddFromCreator(dnsIxneren);

				CfgCreatorSnmp snmp = new CfgCreatorSnmp();
				this.AddFromCreator(snmp);

				// Eight IP watch entries, indexes 0 to 7, each created with an empty default
				// address.
				for (int i=0;i<8;i++)
				{
					string defIpAdd = "";
					CfgCreatorIpWatchSwitch cfgDevIpWatchSwitch = new CfgCreatorIpWatchSwitch(i, false, defIpAdd );
					this.AddFromCreator(cfgDevIpWatchSwitch);
				}
				
				// The list has to exist before AddExtension runs, because AddExtension reads
				// IpWatch.Count, and a null list there throws a NullReferenceException.
				_ipWatch = new IpWatchList(this.Configs);
				for (int i = 0; i < this.IpWatch.Count; i++)
				{
					var con = IpWatch[i];
				}

                // SNTP and SMTP both switch at Version 35; the newer SMTP creator is given 5.
                if (Version >= 35)
                {
                    CfgCreatorSntpV51 sntpV51 = new CfgCreatorSntpV51();
                    AddFromCreator(sntpV51);
                }
                else
                {
                    CfgCreatorSntpV49 sntpV49 = new CfgCreatorSntpV49(false);
                    AddFromCreator(sntpV49);
                }

                if (Version >= 35)
                {
                    CfgCreatorSmtpV12 cfgDevSmtpV12 = new CfgCreatorSmtpV12( 5 );
                    AddFromCreator(cfgDevSmtpV12);
                }
                else
                {
                    CfgCreatorSmtpV28 cfgDevSmtpV28 = new CfgCreatorSmtpV28();
                    AddFromCreator(cfgDevSmtpV28);
                }

                // Bus creator by Version: 38 and up V38, 35 to 37 V35, 34 V34, 32 and 33 V32, all
                // for bus index 0.
                if (this.Version >= 38) {
					CfgCreatorBusMiniLan485V38 cfgDevBusMiniLan485V38 = new CfgCreatorBusMiniLan485V38( 0 );
					this.AddFromCreator(cfgDevBusMiniLan485V38);
				} else if (this.Version >= 35){
					CfgCreatorBusMiniLan485V35 cfgBusMiniLan485V35 = new CfgCreatorBusMiniLan485V35( 0 );
					this.AddFromCreator(cfgBusMiniLan485V35);
				} else if (this.Version >= 34){
					CfgCreatorBusMiniLan485V34 cfgBusMiniLan485V34 = new CfgCreatorBusMiniLan485V34(0);
					this.AddFromCreator(cfgBusMiniLan485V34);
				} else {
					CfgCreatorBusMiniLan485V32 cfgBusMiniLan485V32 = new CfgCreatorBusMiniLan485V32( 0);
					this.AddFromCreator(cfgBusMiniLan485V32);
				}

				// Ethernet creator by Version: 37 and up V37, 35 and 36 V35, 32 to 34 V31, all for
				// index 0.
				if ( this.Version >= 37 ) {
					CfgCreatorEthernetMiniLan485V37 cfgDevEthernetMiniLan485V37 = new CfgCreatorEthernetMiniLan485V37(0);
					this.AddFromCreator(cfgDevEthernetMiniLan485V37);
				} else if (this.Version >= 35){
					CfgCreatorEthernetMiniLan485V35 cfgDevEthernetMiniLan485V35 = new CfgCreatorEthernetMiniLan485V35(0);
					this.AddFromCreator(cfgDevEthernetMiniLan485V35);
				} else {
					CfgCreatorEthernetMiniLan485V31 cfgDevEthernetMiniLan485V31 = new CfgCreatorEthernetMiniLan485V31( 0);
					this.AddFromCreator(cfgDevEthernetMiniLan485V31);
				}

				if (this.Version >= 37) {
					CfgCreatorEthernetSwitchIoV54SNMP ethSwitchIO54 = new CfgCreatorEthernetSwitchIoV54SNMP();
					this.AddFromCreator(ethSwitchIO54);
				} else {
					CfgCreatorEthernetSwitchIoV41 ethSwitchIO41 = new CfgCreatorEthernetSwitchIoV41();
					this.AddFromCreator(ethSwitchIO41);
				}

				// AddExtension runs last, so its syslog check and its IP watch loop see every
				// config added above.
				this.AddExtension();

				return;
			}

			// Fixed configurations
			this.AddInputs();
			this.AddOutputs();
			this.AddRemap();
			this.AddSegments();

			// The bus config added here is the one the Version 29 step below may replace. Single
			// there throws unless exactly one BusBaseConfig is present at that point.
			CfgCreatorBusSwitchEV22 cfgBusSwitchEV22 = new CfgCreatorBusSwitchEV22();
			this.AddFromCreator(cfgBusSwitchEV22);

			// Version specific configurations
			if (this.Version >= 29) {
				this.Configs.Remove(this.Configs.OfType<BusBaseConfig>().Single());
				CfgCreatorBusMiniLan485V29 cfgBusLan485V29 = new CfgCreatorBusMiniLan485V29();
				this.AddFromCreator(cfgBusLan485V29);
			}

			// Version 26 to 31 take the LanMini Ethernet config; older versions take the
			// EthernetSwitchV22 one.
			if (this.Version >= 26) {
				CfgCreatorEthernetLanMiniV26 cfgEthernetLanMiniV26 = new CfgCreatorEthernetLanMiniV26();
				this.AddFromCreator(cfgEthernetLanMiniV26);
			} else {
				CfgCreatorEthernetSwitchV22 cfgDevEthernetSwitchV22 = new CfgCreatorEthernetSwitchV22();
				this.AddFromCreator(cfgDevEthernetSwitchV22);
			}

			CfgCreatorSupplyPriSec cfgSupplyPriSec = new CfgCreatorSupplyPriSec();
			this.AddFromCreator(cfgSupplyPriSec);

			// IP Watch
			for (int i=0;i<8;i++)
			{
				// This path uses the two-argument IP watch creator and never builds _ipWatch, so
				// IpWatch stays null for these versions.
				CfgCreatorIpWatchSwitch cfgDevIpWatchSwitch = new CfgCreatorIpWatchSwitch(i, false);
				this.AddFromCreator(cfgDevIpWatchSwitch);
			}

			// Single throws unless the base setup left exactly one TemperatureBoardStatus, which
			// is then replaced by the Lan485 board config.
			this.Configs.Remove(this.Configs.OfType<TemperatureBoardStatus>().Single());
			CfgCreatorTemperatureBoardLan485 cfgDevTgempBoardLan485 = new CfgCreatorTemperatureBoardLan485();
			this.AddFromCreator(cfgDevTgempBoardLan485);
		}

		/// <summary>
		/// Looked up again on every access. Single throws if Configs holds no
		/// EthernetLan485V9Config or more than one.
		/// </summary>
		public EthernetLan485V9Config Ethernet { get { return Configs.Where(c => c is EthernetLan485V9Config).Single() as EthernetLan485V9Config; } }

		/// <summary>
		/// Eight flags named "1" to "8", used as the InputSegments template for remaps.
		/// </summary>
		protected virtual MultiBools GetInputSegmentsMultiBools() {
			MultiBools mb = new MultiBools(new bool[8]);
			for (int i = 0; i < mb.Count; i++) {
				mb[i].Name = string.Format("{0}", i+1);
			}
			return mb;
		}

		/// <summary>
		/// Sixteen flags named from their zero-based index, then the first is renamed, giving D, 1,
		/// 2, ..., 15.
		/// </summary>
		protected virtual MultiBools GetOutputDevicesMultiBools() {
			MultiBools mb = new MultiBools(new bool[16]);
			for (int i = 0; i < mb.Count; i++) {
				mb[i].Name = string.Format("{0}", i);
			}
			mb[0].Name = "D";
			return mb;
		}

		/// <summary>
		/// Six flags named "1" to "6", matching the six output pins per expander.
		/// </summary>
		protected virtual MultiBools GetOutputPinsMultiBools() {
			MultiBools mb = new MultiBools(new bool[6]);
			for (int i = 0; i < mb.Count; i++) {
				mb[i].Name = string.Format("{0}", i + 1);
			}
			return mb;
		}

		// Inputs

		protected void AddInputCfg(InputPinBaseConfig c, int idx)
		{
			// Fills index and names on an already created config and adds it directly, while
			// AddInputs builds the same fields through creators.
			c.Index = idx;
			c.PinName = GetInputName(idx);
			c.PinDevice = GetInputDevice(idx);
			this.AddCfg(c);
		}

		/// <summary>
		/// Device indexes are named IN1 upward. Expander indexes cycle in groups of 7, and slot 6
		/// is TAMPER. With TotalInputsDev 0, index 8 gives 8 % 7 = 1, so "IN2", and index 13 gives
		/// 6, so "TAMPER".
		/// </summary>
		protected virtual string GetInputName(int idx)
		{
			if (idx < TotalInputsDev) return string.Format("IN{0}", idx + 1);
			idx -= TotalInputsDev;
			idx %= 7;
			if (idx == 6) { return string.Format("TAMPER"); };
			return string.Format("IN{0}", idx + 1);
		}

		/// <summary>
		/// Expanders are numbered from 1. With TotalInputsDev 0, index 13 gives 13 / 7 + 1 = 2, so
		/// "EXP2".
		/// </summary>
		protected virtual string GetInputDevice(int idx) {
			if (idx < TotalInputsDev) return "DEV";
			idx -= TotalInputsDev;
			return "EXP" + (idx / 7 + 1);
		}

		/// <summary>
		/// With the defaults this is 0 + 105 = 105 inputs.
		/// </summary>
		public virtual int TotalInputs { get { return TotalInputsDev + TotalInputsExp; } }

		/// <summary>
		/// Zero by default, so every input index is an expander index unless a subclass overrides
		/// this.
		/// </summary>
		protected virtual int TotalInputsDev { get { return 0; } } // inputs on device
		/// <summary>
		/// The EZS count used in AddExtension follows the device input count unless overridden.
		/// </summary>
		protected virtual int TotalInputsDevEzs { get { return TotalInputsDev; } }

		/// <summary>
		/// Pin is the slot inside the group and expander 0 means the device itself. For example,
		/// index 13 gives pin 6 on expander 2.
		/// </summary>
		protected int GetInputPin(int idx) {
			if (idx < TotalInputsDev) return idx;
			return (idx - TotalInputsDev) % 7;
		}

		protected int GetInputExp(int idx) {
			if (idx < TotalInputsDev) return 0;
			return (idx - TotalInputsDev) / 7 + 1;
		}

		protected void AddInputs()
		{
			// One creator per flat index, with expander, pin and display names all taken from the
			// same index math.
			for( int i = 0; i < TotalInputs; i ++ ) {
				CfgCreatorInputRingIo creator = new CfgCreatorInputRingIo( i, GetInputExp(i), GetInputPin(i));

				creator.PinName = GetInputName(i);
				creator.PinDevice = GetInputDevice(i);

				this.AddFromCreator( creator );
			}
			// Built after the loop so the list sees the configs the creators added.
			_inputs		= new InputPinList( this.Configs );
		}
		protected virtual InputPinBaseConfig CreateInput(int idx) {
			return new InputPinRingIoConfig();
		}

		protected virtual void SetInputRW(InputPinBaseConfig c, int idx) {
			// The cast throws InvalidCastException if c is not an InputPinRingIoConfig, the type
			// CreateInput returns.
			InputPinRingIoConfig cc = (InputPinRingIoConfig)c;

			// Negation and PulseDurationMin share code 64 and differ only in the first argument, 0
			// or 1. The description uses first argument 0 here, while outputs pass 1.
			SetCfgRW(() => cc.Description, new PgmPinDescription(0, GetInputExp(idx), GetInputPin(idx), 76));
			SetCfgRW(() => cc.Negation, new PgmInputConfig(0, GetInputExp(idx), GetInputPin(idx), 64));
			SetCfgRW(() => cc.PulseDurationMin, new PgmInputConfig(1, GetInputExp(idx), GetInputPin(idx), 64));
		}

		public InputPinList Inputs		{ get { return _inputs; } }

		// Outputs
		protected void AddOutputCfg(OutputPinBaseConfig c, int idx) {
			c.Index = idx;
			c.PinName = GetOutputName(idx);
			c.PinDevice = GetOutputDevice(idx);
			this.AddCfg(c);
		}

		/// <summary>
		/// Expander outputs cycle in groups of 6. With TotalOutputsDev 0, index 7 gives 7 % 6 = 1,
		/// so "OUT2".
		/// </summary>
		protected virtual string GetOutputName(int idx) {
			if (idx < TotalOutputsDev) return string.Format("OUT{0}", idx + 1);
			idx -= TotalOutputsDev;
			return string.Format("OUT{0}", (idx % 6) + 1);
		}

		/// <summary>
		/// Index 7 gives 7 / 6 + 1 = 2, so "EXP2".
		/// </summary>
		protected virtual string GetOutputDevice(int idx) {
			if (idx < TotalOutputsDev) return "DEV";
			idx -= TotalOutputsDev;
			return "EXP" + (idx / 6 + 1);
		}

		/// <summary>
		/// With the defaults this is 0 + 90 = 90 outputs.
		/// </summary>
		public virtual int TotalOutputs { get { return TotalOutputsDev + TotalOutputsExp; } }

		protected virtual int TotalOutputsDev { get { return 0; } } // outputs on device

		/// <summary>
		/// Same split as for inputs, with groups of 6. Index 7 gives pin 1 on expander 2.
		/// </summary>
		protected int GetOutputPin(int idx) {
			if (idx < TotalOutputsDev) return idx;
			return (idx - TotalOutputsDev) % 6;
		}

		protected int GetOutputExp(int idx) {
			if (idx < TotalOutputsDev) return 0;
			return (idx - TotalOutputsDev) / 6 + 1;
		}

		protected void AddOutputs() {
			// Builds one output creator per flat index, then wraps Configs in the output list.
			for( int i = 0; i < TotalOutputs; i ++ ) {
				CfgCreatorOutputRingIo creator = new CfgCreatorOutputRingIo( i, GetOutputExp(i), GetOutputPin(i));

				creator.PinName = GetOutputName(i);
				creator.PinDevice = GetOutputDevice(i);

				this.AddFromCreator( creator );
			}
			_outputs		= new OutputPinList( this.Configs );
		}

		protected virtual OutputPinBaseConfig CreateOutput(int idx) {
			return new OutputPinRingIoConfig();
		}

		protected virtual void SetOutputRW(OutputPinBaseConfig c, int idx) {
			// The cast throws InvalidCastException if c is not an OutputPinRingIoConfig, the type
			// CreateOutput returns.
			OutputPinRingIoConfig cc = (OutputPinRingIoConfig)c;

			// Negation, ValueOverride and Override share first argument 0 and code 66 and differ
			// by the fourth argument, 0, 1 or 2. PulseDuration uses first argument 1.
			SetCfgRW(() => cc.Description, new PgmPinDescription(1, GetOutputExp(idx), GetOutputPin(idx), 76));
			SetCfgRW(() => cc.Negation, new PgmOutputConfig(0, GetOutputExp(idx), GetOutputPin(idx), 0, 66));
			SetCfgRW(() => cc.ValueOverride, new PgmOutputConfig(0, GetOutputExp(idx), GetOutputPin(idx), 1, 66));
			SetCfgRW(() => cc.Override, new PgmOutputConfig(0, GetOutputExp(idx), GetOutputPin(idx), 2, 66));
			SetCfgRW(() => cc.PulseDuration, new PgmOutputConfig(1, GetOutputExp(idx), GetOutputPin(idx), 0, 66)); 
		}

		public OutputPinList Outputs	{ get { return _outputs; } }

		//Remap
		protected void AddRemapCfg(RemapRingIoConfig c, int idx) {

			// Remaps get all three flag templates; segments get only output devices and pins.
			c.Index = idx;
			c.PinName = GetRemapName(idx);
			c.PinDevice = GetRemapDevice(idx);

			c.SetTemplate(() => c.InputSegments, GetInputSegmentsMultiBools());
			c.SetTemplate(() => c.OutputDevices, GetOutputDevicesMultiBools());
			c.SetTemplate(() => c.OutputPins, GetOutputPinsMultiBools());

			this.AddCfg(c);
		}

		/// <summary>
		/// The first TotalRemapDev indexes are device inputs. After that, groups of 8 end in TAMPER
		/// (6) and ACTIVE (7). Index 2 gives 0, so "IN1" on EXP1. Index 9 gives 7, so "ACTIVE".
		/// Index 10 gives 0 again, on EXP2.
		/// </summary>
		protected virtual string GetRemapName(int idx) {
			if (idx < TotalRemapDev) {
				switch (idx) {
					case 0: return "IN1";
					case 1: return "IN2";
					default: return string.Format("IN{0}", idx + 1);
				}
			}
			idx -= TotalRemapDev;
			idx %= 8;
			switch (idx) {
				case 6: return "TAMPER";
				case 7: return "ACTIVE";
				default: return string.Format("IN{0}", idx + 1);
			}
		}

		/// <summary>
		/// Index 10 gives (10 - 2) / 8 + 1 = 2, so "EXP2".
		/// </summary>
		protected virtual string GetRemapDevice(int idx) {
			if (idx < TotalRemapDev) return "DEV";
			idx -= TotalRemapDev;
			return "EXP" + (idx / 8 + 1);
		}

		/// <summary>
		/// With the defaults this is 2 + 120 = 122 remap entries.
		/// </summary>
		public virtual int TotalRemap { get { return TotalRemapDev + TotalRemapExp; } }

		/// <summary>
		/// Index 9 gives pin (9 - 2) % 8 = 7 on expander (9 - 2) / 8 + 1 = 1. Device entries 0 and
		/// 1 keep their index as pin on expander 0.
		/// </summary>
		protected int GetRemapPin(int idx) {
			if (idx < TotalRemapDev) return idx;
			return (idx - TotalRemapDev) % 8;
		}

		protected int GetRemapExp(int idx) {
			if (idx < TotalRemapDev) return 0;
			return (idx - TotalRemapDev) / 8 + 1;
		}

		protected void AddRemap() {
			// Uses the RinIo2 creator, whose configs are found below as RemapRingIo2Config.
			for (int i = 0; i < TotalRemap; i++) {
				CfgCreatorRemapRinIo2 creator = new CfgCreatorRemapRinIo2(i, GetRemapExp(i), GetRemapPin(i));

				creator.PinName = GetRemapName(i);
				creator.PinDevice = GetRemapDevice(i);

				this.AddFromCreator(creator);
			}

			// Sets templates on every RemapRingIo2Config in Configs, including any present before
			// this call, not only the ones just created.
			foreach (var conf in this.Configs) {
				if (conf is RemapRingIo2Config) {
					var cc = (RemapRingIo2Config)conf;
					cc.SetTemplate(() => cc.InputSegments, GetInputSegmentsMultiBools());
					cc.SetTemplate(() => cc.OutputDevices, GetOutputDevicesMultiBools());
					cc.SetTemplate(() => cc.OutputPins, GetOutputPinsMultiBools());
				}
			}

			_remap = new RemapList(this.Configs);
		}

		protected virtual RemapRingIoConfig CreateRemap(int idx) {
			return new RemapRingIoConfig();
		}

		protected virtual void SetRemapRW(RemapRingIoConfig c, int idx) {
			// All five fields share expander, pin and code 68 and differ only by the third
			// argument, 0 to 4.
			this.SetCfgRW(() => c.OutputDevices, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 0, 68));
			this.SetCfgRW(() => c.OutputPins, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 1, 68));
			this.SetCfgRW(() => c.Negation, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 2, 68));
			this.SetCfgRW(() => c.Mode, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 3, 68));
			this.SetCfgRW(() => c.InputSegments, new PgmRemap(GetRemapExp(idx), GetRemapPin(idx), 4, 68));
		}

		public RemapList Remap			{ get { return _remap; } }

		// Segments
		protected void AddSegmentCfg(SegmentRingIoConfig c, int idx) {
			// Same pattern as AddRemapCfg, without the InputSegments template.
			c.Index = idx;
			c.PinName = GetSegmentName(idx);
			c.PinDevice = GetSegmentDevice(idx);

			c.SetTemplate(() => c.OutputDevices, GetOutputDevicesMultiBools());
			c.SetTemplate(() => c.OutputPins, GetOutputPinsMultiBools());

			this.AddCfg(c);
		}

		protected virtual string GetSegmentName(int idx)
		{
		    // Segments have no pin name; only the device label varies.
		    return "";
		}

		protected virtual string GetSegmentDevice(int idx)
		{
		    // Index 3 gives "DEV3".
		    return "DEV" + idx;
		}

		public virtual int TotalSegments { get { return 8; } }

		/// <summary>
		/// Only read in AddExtension's Version 35 to 39 block, where it is always 64.
		/// </summary>
		public virtual int MiosSlots {
			get {
				if (this.Version >= 40) { return 0; }
				return 64;
			}
		}

		protected void AddSegments() {
			// Creators get only the index; names and templates are set afterwards from each
			// config's own Index.
			for( int i = 0; i < TotalSegments; i++ ) {
				CfgCreatorSegment creator = new CfgCreatorSegment(i);
				this.AddFromCreator(creator);
			}

			// Touches every SegmentRingIoConfig in Configs, so the names follow cc.Index and not
			// the loop above.
			foreach (var conf in this.Configs) {
				if (conf is SegmentRingIoConfig) {
					var cc = (SegmentRingIoConfig)conf;

					cc.PinName = GetSegmentName(cc.Index);
					cc.PinDevice = GetSegmentDevice(cc.Index);

					cc.SetTemplate(() => cc.OutputDevices, GetOutputDevicesMultiBools());
					cc.SetTemplate(() => cc.OutputPins, GetOutputPinsMultiBools());
				}
			}
			_segments = new SegmentList(this.Configs);
		}

		public SegmentList Segments		{ get { return _segments; } }

		/// <summary>
		/// Looked up on every access. Single throws unless Configs holds exactly one
		/// SupplyPriSecStatus.
		/// </summary>
		public SupplyPriSecStatus Supply { get { return Configs.Where(c => c is SupplyPriSecStatus).Single() as SupplyPriSecStatus; } }

		protected virtual void AddBus()
		{
			// Version 20 and later take the V20 bus config; older versions take V9.
			if (this.Version >= 20) { // LAN485
				CfgCreatorBusLan485V20 busVersion20 = new CfgCreatorBusLan485V20();
				this.AddFromCreator(busVersion20);
			} else { // LAN485
				CfgCreatorBusLan485V9 busVersion9 = new CfgCreatorBusLan485V9();
				this.AddFromCreator(busVersion9);
			}
		}

		/// <summary>
		/// Null below Version 32, where InitConfig never builds the list.
		/// </summary>
		public IpWatchList		IpWatch		{ get { return _ipWatch; } }

		protected virtual void AddExtension()
		{

			for ( int i = 0; i < 5; i++ ) { 
				CfgCreatorTrapDst creator = new CfgCreatorTrapDst( i, string.Format("Line {0}", i+1)); 
				this.AddFromCreator( creator ); 
			}

			// With TotalInputsDev, TotalInputsDevEzs and TotalOutputsDev at their default of 0,
			// these per-pin loops add nothing unless a subclass overrides the counts.
			for (int i = 0; i < this.TotalInputsDev; i++)
			{
				CfgCreatorDigin creator = new CfgCreatorDigin(i, this.GetInputName(i));
				this.AddFromCreator(creator);
			}

			for (int i = 0; i < TotalInputsDevEzs; i++)
			{
				CfgCreatorEzs creator = new CfgCreatorEzs(i, string.Format("ALARM{0}", i + 1));
				this.AddFromCreator(creator);
			}

			for (int i = 0; i < this.TotalOutputsDev; i++)
			{
				CfgCreatorDigout creator = new CfgCreatorDigout(i, this.GetOutputName(i));
				this.AddFromCreator(creator);
			}

			for (int i = 0; i < this.TotalInputsDev; i++)
			{
				CfgCreatorTrapDigin creator = new CfgCreatorTrapDigin(i, this.GetInputName(i));
				this.AddFromCreator(creator);
			}

			for (int i = 0; i < TotalInputsDevEzs; i++)
			{
				CfgCreatorTrapEzsinAll creator = new CfgCreatorTrapEzsinAll(i, string.Format("ALARM{0}", i + 1));
				this.AddFromCreator(creator);
			}

			// Needs IpWatch to be built first; InitConfig does that before calling here, giving 8
			// IP watchdog traps.
			for (int i = 0; i < this.IpWatch.Count; ++i)
			{
				CfgCreatorTrapIpWatch creator = new CfgCreatorTrapIpWatch(i, string.Format("IP Watchdog {0}", i + 1));
				this.AddFromCreator(creator);
			}

			CfgCreatorTrapBoardV49 creatorTrapV49 = new CfgCreatorTrapBoardV49();
			this.AddFromCreator(creatorTrapV49);

			// A fixed 64 remap rows named Row 1 to Row 64, independent of the remap counts above.
			for (int i = 0; i < 64; i++) {
				CfgCreatorRemap2 rc2 = new CfgCreatorRemap2(i, string.Format("Row {0}", i+1));
				this.AddFromCreator(rc2);
			}

			// Runs only for Versions 35 to 39, so MiosSlots is 64 here and each loop adds 64
			// slots.
			if (this.Version < 40 && this.Version >= 35) {
				// The third flag is true only if a syslog config was already added before this
				// point, so its value depends on call order.
				CfgCreatorMiosV50 miosV50 = new CfgCreatorMiosV50(true, false, this.Configs.OfType<SyslogBaseConfig>().Count() > 0);
				this.AddFromCreator(miosV50);

				CfgCreatorMiosDevices devices = new CfgCreatorMiosDevices();
				this.AddFromCreator(devices);

				for (int i = 0; i < this.MiosSlots; ++i) {
					CfgCreatorMiosEvent miosEvent = new CfgCreatorMiosEvent(i, string.Format("Slot {0}", i+1));
					this.AddFromCreator(miosEvent);
				}

				for (int i = 0; i < this.MiosSlots; ++i) {
					CfgCreatorMiosAction miosAction = new CfgCreatorMiosAction(i, string.Format("Slot {0}", i+1));
					this.AddFromCreator(miosAction);
				}
			}

			// From Version 40 the Modbus configs take the place of the MIOS block. TotalBuses is
			// virtual, so subclasses that return 2 get two bus and RTU slave entries.
			if (Version >= 40) {
				CfgCreatorModbusTcpSlave crMbTcpSlave = new CfgCreatorModbusTcpSlave();
				this.AddFromCreator(crMbTcpSlave);

				for (int i = 0; i < TotalBuses; ++i)
				{
					CfgCreatorModbusBus crBus = new CfgCreatorModbusBus(i, string.Format("Bus {0}", i + 1));
					this.AddFromCreator(crBus);
				}

				for (int i = 0; i < TotalBuses; ++i)
				{
					CfgCreatorModbusRtuSlave crRtuSlave = new CfgCreatorModbusRtuSlave(i, string.Format("Bus {0}", i + 1));
					this.AddFromCreator(crRtuSlave);
				}

				for (int i = 0; i < 8; ++i)
				{
					CfgCreatorModbusSlave crSlave = new CfgCreatorModbusSlave(i, string.Format("Slave {0}", i + 1));
					this.AddFromCreator(crSlave);
				}

				for (int i = 0; i < 32; ++i) {
					CfgCreatorModbusRegister reg = new CfgCreatorModbusRegister(i, string.Format("Register {0}", i + 1), false);
					this.AddFromCreator(reg);
				}

				for (int i = 0; i < 32; ++i)
				{
					CfgCreatorModbusSlot slot = new CfgCreatorModbusSlot(i, string.Format("Slot {0}", i + 1));
					this.AddFromCreator(slot);
				}
			}
		}

		/// <summary>
		/// Looked up on every access. Single throws unless Configs holds exactly one
		/// BusLan485V9Config.
		/// </summary>
		public BusLan485V9Config Bus	{ get { return Configs.Where(c => c is BusLan485V9Config).Single() as BusLan485V9Config; } }
		
		#region Ports

		/// <summary>
		/// Each access allocates a new single-entry array, and Ports wraps a fresh copy in a new
		/// PortsList.
		/// </summary>
		public string[] PortNamesPublic { get { return new string[] { "LAN" }; } }
		public PortsList Ports { get { return new PortsList(PortNamesPublic); } }

		#endregion

	}
}
