/*
 * Builds the input-event and output-event trees for one device. CreateTree first makes both roots
 * with their "none" entries, then returns early for a fixed set of products. For every other
 * product it runs two passes. Each pass derives capability flags and counts on this object from
 * the product and firmware version in DevMet and from the types of entries in Cfgs, then calls
 * static builders that receive a tree root and this object. Each builder sees only the field
 * values set before its call, so the order of assignments and calls matters.
 */
using System;
using System.Linq;

namespace IXNEREN.Projects
{
    public class Em_Common : Em_Base
    {
		/// <summary>
		/// Supplies the product, firmware version and device object that every capability decision
		/// below branches on. It must be set before CreateTree, which dereferences it without a
		/// null check.
		/// </summary>
		public Cfg_DeviceIxneren DevMet;
		/// <summary>
		/// Configuration entries scanned by runtime type with OfType. Counts and Any checks over
		/// them decide which tree sections exist, so this must be non-null before CreateTree.
		/// </summary>
		public IXNEREN.Simuland4.Devices.IKey[] Cfgs;
		public IXNEREN.Simuland4.Devices.IKey[] DevCfgs;

		/// <summary>
		/// Set to 2 only for Prox4, IfcPlusBin, MpcIfcv2 and MpcIfcv3 in the fallback input branch;
		/// otherwise it keeps its current value.
		/// </summary>
		public int Dig_tampers;
		public bool Dig_enable_change;
		public bool Ezs_enable_change;
		public bool Ezs_enable_stateAndValue;
		public bool Expcbin_enable_change;
		public bool Ring_enable_change;
		public bool Ipwd_enable_change;
		public int Mios_cnt;
		public int Tcp_cnt;
		public bool Tcp_enable_modes;
		public bool SwitchIn_enable;
		public int Email_cnt;
		public int Email2_cnt;
		public int Audio_cnt;
		public int Mios_cnto;
		public int Mios55_cnto;
		public int Eza_cnt;
		public int Datalog_cnt;
		public bool Elfar_enable;
		public bool GbIn_enable;
		public bool GbOut_enable;
		public bool R62_enable;
		public int Redwall_cnt;
		public bool Mamba_enable;
		public int Sick_cnt;
		public int SmsIn_cnt;
		public int SmsOut_cnt;
		public int PerIn_cnt;
		public bool PerIn_inp;
		public bool PerIn_conn;
		public int PerPlusUnit_cnt;
		public int PerOut_cnt;
		public int Pelco_cnt;
		public int Alert_cnt;
		public int Bus_cnt;
		public string[] PortNames;
		public bool SwitchOut_enable;
		public bool Syslog_enable;
		public int Syslog_cnt;
		public int Camout_cnt;
		public bool Camout_param;
		public bool Modbus_enable;
		public bool ModbusMaster_valueOnReadedEvent;
		public bool Bus_enable;
		public bool Device_enable;
		public bool PoE_restart_enable;
		public bool PoE_forceDisable_enable;
		public bool enable_change;
		/// <summary>
		/// Defaults that stay unless a branch overrides them: expansion modules on, 16 bit and 8
		/// word Modbus slave registers, and a PoE restart minimum timeout of 3 that some branches
		/// raise to 5. No branch in CreateTree changes the word-register count.
		/// </summary>
		public bool Expc_enable = true;
		public int Modbus_slaveBitRegs_cnt = 16;
		public int Modbus_slaveWordRegs_cnt = 8;
		public int PoE_restart_min_timeout = 3;

		#region Tree

		private Em_TreeItem _Inp;
		private Em_TreeItem _Outp;

		/// <summary>
		/// The setter reports each new root through DoPropertyChanged with the property name, and
		/// CreateTree assigns both roots this way.
		/// </summary>
		public Em_TreeItem Inp
		{
			get { return _Inp; }
			set
			{
				_Inp = value;
				DoPropertyChanged("Inp");
			}
		}

		public Em_TreeItem Outp
		{
			get { return _Outp; }
			set
			{
				_Outp = value;
				DoPropertyChanged("Outp");
			}
		}

		/// <summary>
		/// Can be called again. Each call makes fresh roots but does not reset the flag and count
		/// fields, so values from an earlier call carry into any branch that leaves a field
		/// untouched.
		/// </summary>
		public void CreateTree()
		{
			Inp = new Em_TreeItem();
			Outp = new Em_TreeItem();

			// The "none" entries are added before the product check, so products that return early
			// still get two roots holding only these entries.
			Inp.SubDesc = IXNEREN.Translates.TM_Text.EventInputModule;
			Em_CreateInNone.None(Inp, this);

			Outp.SubDesc = IXNEREN.Translates.TM_Text.EventOutputModule;
			Em_CreateOutNone.None(Outp, this);

			// MIOS, SMS, KIT, VMS
			switch (this.DevMet.IxnerenProduct)
			{
				case DeviceGenerator.ProductIxneren.Mini:
				case DeviceGenerator.ProductIxneren.MiniXt:
				case DeviceGenerator.ProductIxneren.Mio7:
				case DeviceGenerator.ProductIxneren.Mio7Xt:
				case DeviceGenerator.ProductIxneren.Mio7Sd:
				case DeviceGenerator.ProductIxneren.Mio7SdXt:
				case DeviceGenerator.ProductIxneren.Sms10:
				case DeviceGenerator.ProductIxneren.Sms30:
				case DeviceGenerator.ProductIxneren.Kit:
				case DeviceGenerator.ProductIxneren.Vms:
				case DeviceGenerator.ProductIxneren.Mio37:
				case DeviceGenerator.ProductIxneren.EConB:
				case DeviceGenerator.ProductIxneren.EConBe:
					return;
			}

			// The Ethernet input section is the first one built for every product that passes the
			// switch above; products listed in that switch get no sections beyond "none", and all
			// their flags keep their current values.
			Em_CreateInEth.Eth(this.Inp, this);

			// Bus_cnt counts bus tables and, together with Expc_enable, gates the expansion-module
			// builders. It is separate from Bus_enable, which gates the bus input builder.
			// Example: three BusBaseConfig entries give Bus_cnt 3.
			this.Bus_cnt = this.Cfgs.OfType<IXNEREN.Simuland4.Devices.BusBaseConfig>().Count();
			this.Tcp_cnt = this.Cfgs.OfType<IXNEREN.Simuland4.Devices.TcpConnEventPatternBaseConfig>().Count();
			// True when Cfgs holds at least one TcpConnEventPatternV02Config.
			this.Tcp_enable_modes = this.Cfgs.OfType<IXNEREN.Simuland4.Devices.TcpConnEventPatternV02Config>().Count() > 0;

			// Fc is tested outside the else-if chain below, so it still goes through one of the
			// chain's branches afterwards.
			if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Fc)
			{
				this.Elfar_enable = true;
			}

			// PRO IO
			if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Eio68)
			{
				// The chain is first-match: each device lands in one branch, tested in order by
				// product or by device type, and the final else covers everything not named. For
				// Eio68, Mios event tables are counted only from version 34.
				if (this.DevMet.IxnerenVersion >= 34)
				{
					this.Mios_cnt = this.Cfgs.OfType<IXNEREN.Simuland4.Devices.MiosEventTableConfig>().Count();
				}
			}

			// PRO EZA
			else if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Eza64)
			{
				if (this.DevMet.IxnerenVersion >= 34)
				{
					// Eza64 counts Mios tables from version 34 but always gets one Eza section.
					this.Mios_cnt = this.Cfgs.OfType<IXNEREN.Simuland4.Devices.MiosEventTableConfig>().Count();
				}
				this.Eza_cnt = 1;
			}

			// NC,M6
			else if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Nc || this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.IxnerenPLC)

			{
				// Nc and IxnerenPLC enable the bus builder but turn off the expansion-module
				// sections.
				this.Bus_enable = true;
				this.Expc_enable = false;
			}

			// MINI IFC
			else if (this.DevMet.Dev is IXNEREN.Simuland4.Devices.DeviceLanIFMini)
			{
				// Matched by device type rather than product. The change events are enabled with
				// no version check.
				this.Bus_enable = true;
				this.Expc_enable = false;

				this.Dig_enable_change = true;
				this.Ezs_enable_change = true;
				this.Ezs_enable_stateAndValue = true;
				this.Ipwd_enable_change = true;
			}
			// ELFAR3, ALFASENS,
			else if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Elfar3 || this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.AlfaSens)
			{
				// Elfar3 and AlfaSens need version 42 for change events, 47 for bus and
				// state-and-value, 48 for 64 slave bit registers and 53 for PoE restart. Example:
				// version 47 gives all change flags, Bus_enable, state-and-value, Mios_cnt 32 and
				// SwitchIn, but keeps 16 bit registers and no PoE restart.
				this.Dig_enable_change = this.DevMet.IxnerenVersion >= 42;
				this.Ezs_enable_change = this.DevMet.IxnerenVersion >= 42;
				this.Ring_enable_change = this.DevMet.IxnerenVersion >= 42;
				this.Expcbin_enable_change = this.DevMet.IxnerenVersion >= 42;
				this.Ipwd_enable_change = this.DevMet.IxnerenVersion >= 42;
				this.Bus_enable = this.DevMet.IxnerenVersion >= 47;
				this.Ezs_enable_stateAndValue = this.DevMet.IxnerenVersion >= 47;

				if (this.DevMet.IxnerenVersion >= 42)
				{
					this.Mios_cnt = 32;
				}

				if (this.DevMet.IxnerenVersion >= 48)
				{
					this.Modbus_slaveBitRegs_cnt = 64;
				}

				if (this.DevMet.IxnerenVersion >= 42)
				{
					this.SwitchIn_enable = true;
				}

				if (this.DevMet.IxnerenVersion >= 53)
				{
					this.PoE_restart_enable = true;
				}
			}

			// MPC-IO
			else if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Msc ||
					 this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Elfar ||
					 this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Eza ||
					 this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Gsmpc ||
					 this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Rcm62 ||
					 this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Gsmha64 ||
					 this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Gsmha512 ||
					 this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Gsmrmt ||
					 this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Msa70 ||
					 this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Scio ||
					 this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Gsmic ||
					 this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Srio ||
					 this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Psic ||
					 this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Valert2 ||
					 this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Sa1000 ||
					 this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.ExpertX2
				)
			{
				// The MPC-IO family enables change events from version 18, state-and-value and bus
				// from 20, and 64 bit registers from 21. Mios_cnt is 32 at any version.
				this.Dig_enable_change = this.DevMet.IxnerenVersion >= 18;
				this.Ezs_enable_change = this.DevMet.IxnerenVersion >= 18;
				this.Ezs_enable_stateAndValue = this.DevMet.IxnerenVersion >= 20;
				this.Expcbin_enable_change = this.DevMet.IxnerenVersion >= 18;
				this.Ipwd_enable_change = this.DevMet.IxnerenVersion >= 18;
				this.Bus_enable = this.DevMet.IxnerenVersion >= 20;
				if (this.DevMet.IxnerenVersion >= 21)
				{
					this.Modbus_slaveBitRegs_cnt = 64;
				}

				this.Mios_cnt = 32;

				if (this.DevMet.IxnerenVersion >= 18)
				{
					// The Link input section is added here, inside the chain, so it appears only
					// for this family at version 18 or later.
					IXNEREN.Projects.Em_CreateInLink.Link(this.Inp, this);
				}

				// ELFAR
				if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Elfar)
				{
					// Per-product extras within the family. They form an else-if chain, so at most
					// one applies.
					this.Elfar_enable = true;
				}

				// EZA
				else if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Eza)
				{
					this.Eza_cnt = 1;
				}

				// R62
				else if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Rcm62)
				{
					this.R62_enable = true;
				}

				// Redwall
				else if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.MpcIfcv3Redwall)
				{
					this.Redwall_cnt = 1000;
				}

				// SMS
				else if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Gsmic)
				{
					this.SmsIn_cnt = 5;
					// Gsmic also gets a device input section, built here rather than with the
					// gated builders after the chain.
					Em_CreateInDevice.Device(this.Inp, this);
				}

				// PERIDECT
				else if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Psic)
				{
					// Counts the same BusBaseConfig entries as Bus_cnt. Version 18 adds input
					// events and version 19 adds connection events.
					this.PerIn_cnt = this.Cfgs.OfType<IXNEREN.Simuland4.Devices.BusBaseConfig>().Count();
					this.PerIn_inp = this.DevMet.IxnerenVersion >= 18;
					this.PerIn_conn = this.DevMet.IxnerenVersion >= 19;
				}

				// PERIDECT PLUS
				else if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Msa70)
				{
					this.PerPlusUnit_cnt = this.Cfgs.OfType<IXNEREN.Simuland4.Devices.AppPeridectPlusUnitBaseConfig>().Count();
				}

				// VERTICAL ALERT
				else if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Valert2)
				{
					this.Alert_cnt = this.Cfgs.OfType<IXNEREN.Simuland4.Devices.BusBaseConfig>().Count();
				}

				// Geutebruck and Mamba are enabled by the presence of their config tables. The
				// output pass later copies GbIn_enable to GbOut_enable.
				this.GbIn_enable = this.Cfgs.OfType<IXNEREN.Simuland4.Devices.AppGeutebruckEventsTableBaseConfig>().Any();
				this.Mamba_enable = this.Cfgs.OfType<IXNEREN.Simuland4.Devices.AppMambaBusBaseConfig>().Any();
				this.Sick_cnt = this.Cfgs.OfType<IXNEREN.Simuland4.Devices.AppSickUnitTableBaseConfig>().Count();

			}

			// MIFC
			else if (this.DevMet.Dev is IXNEREN.Simuland4.Devices.DeviceIxnerenSwitchG)
			{
				// Matched by device type. Each of these flags is true only when the version is 999
				// or higher. The PoE timeout becomes 5, and forced disable is set off explicitly.
				this.Dig_enable_change = this.DevMet.IxnerenVersion >= 999;
				this.Ezs_enable_change = this.DevMet.IxnerenVersion >= 999;
				this.Ezs_enable_stateAndValue = this.DevMet.IxnerenVersion >= 999;
				this.Ring_enable_change = this.DevMet.IxnerenVersion >= 999;
				this.SwitchIn_enable = this.DevMet.IxnerenVersion >= 999;
				this.Ipwd_enable_change = this.DevMet.IxnerenVersion >= 999;

				this.PoE_restart_enable = this.DevMet.IxnerenVersion >= 999;
				this.PoE_restart_min_timeout = 5;
				this.PoE_forceDisable_enable = false;
			}
			else
			{
				// Fallback for all other products: change events from version 55, state-and-value
				// and bus from 58. Example: version 60 sets all change flags, Bus_enable, 64 bit
				// registers, Mios_cnt 32 and SwitchIn, but not PoE restart, which needs 63.
				this.Dig_enable_change = this.DevMet.IxnerenVersion >= 55;
				this.Ezs_enable_change = this.DevMet.IxnerenVersion >= 55;
				this.Ezs_enable_stateAndValue = this.DevMet.IxnerenVersion >= 58;
				this.Ring_enable_change = this.DevMet.IxnerenVersion >= 55;
				this.Expcbin_enable_change = this.DevMet.IxnerenVersion >= 55;
				this.Ipwd_enable_change = this.DevMet.IxnerenVersion >= 55;
				this.Bus_enable = this.DevMet.IxnerenVersion >= 58;

				if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Prox4 ||
					this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.IfcPlusBin ||
					this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.MpcIfcv2 ||
					this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.MpcIfcv3
					)
				{
					this.Dig_tampers = 2;
				}

				if (this.DevMet.IxnerenVersion >= 59)
				{
					this.Modbus_slaveBitRegs_cnt = 64;
				}

				if (this.DevMet.IxnerenVersion >= 50)
				{
					this.Mios_cnt = 32;
				}
				else
				{
					// Below version 50 the bus tables counted earlier are discarded, so these
					// devices get no expansion-module sections.
					this.Bus_cnt = 0;
				}

				if (this.DevMet.IxnerenVersion >= 52)
				{
					this.SwitchIn_enable = true;
				}

				if (this.DevMet.IxnerenVersion >= 63)
				{
					this.PoE_restart_enable = true;

					if (this.DevMet.IxnerenVersion >= 65)
					{
						// From version 65 the timeout becomes 5 only when the device reports
						// HasUsemiPoe. Otherwise it keeps its current value, which is 3 unless
						// changed earlier.
						if (this.DevMet.Dev.HasUsemiPoe)
						{
							this.PoE_restart_min_timeout = 5;
						}
					}
				}


				if (this.DevMet.IxnerenVersion >= 73)
				{
					// No call below tests this flag. Only PoE_restart_enable gates the PoE output
					// builder, which receives this object.
					this.PoE_forceDisable_enable = true;
				}
			}

			// Any Modbus slot table in Cfgs enables Modbus, whichever branch was taken. This flag
			// gates the slave and master builders in both passes.
			this.Modbus_enable = this.Cfgs.OfType<IXNEREN.Simuland4.Devices.IEvent_ModbusSlotTable>().Count() > 0;

			// These four input sections are built for every product past the early return.
			IXNEREN.Projects.Em_CreateInDigital.Digital(this.Inp, this);
			IXNEREN.Projects.Em_CreateInAlarm.Alarm(this.Inp, this);
			IXNEREN.Projects.Em_CreateInRing.Ring(this.Inp, this);
			IXNEREN.Projects.Em_CreateInIpwdg.Ipwdg(this.Inp, this);

			if (this.Mios_cnt > 0) IXNEREN.Projects.Em_CreateInMios.Mios(this.Inp, this);
			if (this.Tcp_cnt > 0) IXNEREN.Projects.Em_CreateInTcp.Tcp(this.Inp, this);
			if (this.Eza_cnt > 0) IXNEREN.Projects.Em_CreateInEza.Eza(this.Inp, this);

			if (this.Elfar_enable) IXNEREN.Projects.Em_CreateInElfar.Elfar(this.Inp, this);
			if (this.GbIn_enable) IXNEREN.Projects.Em_CreateInGeutebruck.Geutebruck(this.Inp, this);
			if (this.R62_enable) IXNEREN.Projects.Em_CreateInR62.R62(this.Inp, this);

			if (this.Mamba_enable) IXNEREN.Projects.Em_CreateInMamba.Mamba(this.Inp, this);
			if (this.Sick_cnt > 0) IXNEREN.Projects.Em_CreateInSick.Sick(this.Inp, this);
			if (this.Redwall_cnt > 0) IXNEREN.Projects.Em_CreateInRedwall.Redwall(this.Inp, this);

			if (this.SmsIn_cnt > 0) IXNEREN.Projects.Em_CreateInSms.Sms(this.Inp, this);

			if (this.PerIn_cnt > 0) IXNEREN.Projects.Em_CreateInPeridect.Peridect(this.Inp, this);
			if (this.PerPlusUnit_cnt > 0) IXNEREN.Projects.Em_CreateInPeridectPlus.PeridectPlus(this.Inp, this);

			if (this.Alert_cnt > 0) IXNEREN.Projects.Em_CreateInValert.VAlert(this.Inp, this);

			// Expansion-module events need both flags: Expc_enable is false only for the Nc,
			// IxnerenPLC and DeviceLanIFMini branches, so those devices never list expansion
			// modules even when bus tables are configured.
			if (this.Expc_enable && this.Bus_cnt > 0) IXNEREN.Projects.Em_CreateInExp.Exp(this.Inp, this);
			if (this.Expc_enable && this.Bus_cnt > 0) IXNEREN.Projects.Em_CreateInExpRaw.ExpRaw(this.Inp, this);

			if (this.SwitchIn_enable) IXNEREN.Projects.Em_CreateInSwitch.Link(this.Inp, this);

			if (this.Modbus_enable)
			{
				// The value-on-read flag is set before the Modbus builders run. It applies to
				// ERing switches from version 72 and to Lan232Mini or Lan485Mini from version 42.
				if ((this.DevMet.Dev is IXNEREN.Simuland4.Devices.DeviceIxnerenSwitchERing && this.DevMet.IxnerenVersion >= 72) ||
					((this.DevMet.Dev is IXNEREN.Simuland4.Devices.DeviceLan232Mini || this.DevMet.Dev is IXNEREN.Simuland4.Devices.DeviceLan485Mini) && this.DevMet.IxnerenVersion >= 42))
				{
					this.ModbusMaster_valueOnReadedEvent = true;
				}
				IXNEREN.Projects.Em_CreateInModbusSlave.ModbusSlave(this.Inp, this);
				IXNEREN.Projects.Em_CreateInModbusMaster.ModbusMaster(this.Inp, this);
			}

			// Bus_enable, not Bus_cnt, decides the bus section. So Nc and IxnerenPLC get it while
			// their expansion sections stay off.
			if (this.Bus_enable) IXNEREN.Projects.Em_CreateInBus.Bus(this.Inp, this);

			// These Exio12 values are set after every input builder has run, so only the output
			// builders called below receive them.
			if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Exio12)
			{
				if (this.DevMet.IxnerenVersion >= 51)
				{
					this.SwitchOut_enable = true;
				}
				if (this.DevMet.IxnerenVersion >= 59)
				{
					this.Modbus_slaveBitRegs_cnt = 64;
				}
			}

			// The output pass follows the same pattern: Ethernet output first, then flags and
			// counts, then the gated builders.
			IXNEREN.Projects.Em_CreateOutEth.Eth(this.Outp, this);

			this.Email_cnt = this.Cfgs.OfType<IXNEREN.Simuland4.Devices.SmtpBaseConfig>().Count();
			this.Email2_cnt = this.Cfgs.OfType<IXNEREN.Simuland4.Devices.SmtpAddressesBaseConfig>().Count();
			this.Syslog_cnt = this.Cfgs.OfType<IXNEREN.Simuland4.Devices.SyslogBaseConfig>().Count();

			// Address-based email replaces plain email. Example: 2 SmtpBaseConfig and 1
			// SmtpAddressesBaseConfig take Email_cnt from 2 to 0, so only the address builder
			// runs.
			if (this.Email2_cnt > 0)
			{
				this.Email_cnt = 0;
			}

			if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Smta)
			{
				// Smta always gets one plain email section, even when Email2_cnt has zeroed it,
				// and it takes no other branch of this chain.
				this.Email_cnt = 1;
			}
			else if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Eio68)
			{
				if (this.DevMet.IxnerenVersion >= 34)
				{
					this.Mios_cnto = this.Cfgs.OfType<IXNEREN.Simuland4.Devices.MiosActionTableConfig>().Count();
				}
			}
			// ELFAR3, ALFASENS
			else if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Elfar3 || this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.AlfaSens)
			{
				// For Elfar3 and AlfaSens, syslog needs at least one syslog table, and Mios and
				// switch outputs need version 42.
				this.Camout_param = true;

				if (this.DevMet.IxnerenVersion >= 42)
				{
					this.Mios_cnto = 32;
				}

				if (this.Syslog_cnt > 0)
				{
					this.Syslog_enable = true;
				}

				if (this.DevMet.IxnerenVersion >= 42)
				{
					this.SwitchOut_enable = true;
				}
			}
			// MPC-IO
			else if (
				this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Valert2 ||
				this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Psic ||
				this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Srio ||
				this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Gsmic ||
				this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.ExpertX2 ||
				this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Scio ||
				this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Msc ||
				this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Sa1000 ||
				this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Elfar ||
				this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Eza ||
				this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Gsmpc ||
				this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Rcm62 ||
				this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Gsmha64 ||
				this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Gsmha512 ||
				this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Gsmrmt ||
				this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Msa70
				)
			{
				// Same product set as the input MPC-IO branch. Here syslog is enabled from version
				// 18 without checking Syslog_cnt.
				if (this.DevMet.IxnerenVersion >= 14)
				{
					this.Camout_param = true;
				}

				this.Mios_cnto = 32;

				if (this.DevMet.IxnerenVersion >= 17)
				{
					this.Datalog_cnt = 8;
				}

				if (this.DevMet.IxnerenVersion >= 18)
				{
					this.Syslog_enable = true;
				}

				if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Gsmic)
				{
					this.SmsOut_cnt = 5;
				}
				else
				if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Psic)
				{
					this.PerOut_cnt = this.Cfgs.OfType<IXNEREN.Simuland4.Devices.BusBaseConfig>().Count();
				}
				else
				if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Valert2)
				{
					this.Pelco_cnt = this.Cfgs.OfType<IXNEREN.Simuland4.Devices.BusBaseConfig>().Count();
				}

				// Copies the input-pass result, so Geutebruck outputs follow whether that pass
				// found a Geutebruck event table.
				this.GbOut_enable = this.GbIn_enable;

				if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Sa1000 && this.DevMet.IxnerenVersion >= 21)
				{
					this.Audio_cnt = 8;
				}

				if (this.DevMet.IxnerenVersion >= 22)
				{
					this.Device_enable = true;
				}

			}
			else
			if (this.DevMet.Dev is IXNEREN.Simuland4.Devices.DeviceIxnerenSwitchG)
			{
				// Switch outputs are enabled for this device type at any version.
				this.SwitchOut_enable = true;
			}
			else
			{
				// From version 50, version 55 or later sets the count for the v55 Mios output
				// builder; below 55 it sets Mios_cnt instead and no Mios output count. Below 50,
				// only Ezsx gets a camera count, taken from its camera tables.
				if (this.DevMet.IxnerenVersion >= 50)
				{
					if (this.DevMet.IxnerenVersion >= 54)
					{
						this.Camout_param = true;
					}

					if (this.DevMet.IxnerenVersion >= 55)
					{
						this.Mios55_cnto = 32;
					}
					else
					{
						this.Mios_cnt = 32;
					}
				}
				else
				if (this.DevMet.IxnerenProduct == DeviceGenerator.ProductIxneren.Ezsx)
				{
					this.Camout_cnt = this.Cfgs.OfType<IXNEREN.Simuland4.Devices.CameraBasicTableConfig>().Count();
				}

				if (this.DevMet.IxnerenVersion >= 52)
				{
					this.SwitchOut_enable = true;
				}

				if (this.DevMet.IxnerenVersion >= 55)
				{
					// Syslog here needs both version 55 and at least one syslog table.
					if (this.Syslog_cnt > 0)
					{
						this.Syslog_enable = true;
					}
				}
			}

			if (this.Audio_cnt > 0) IXNEREN.Projects.Em_CreateOutAudio.Audio(this.Outp, this);

			// Relay and both camera sections are built for every product past the early return.
			IXNEREN.Projects.Em_CreateOutRelay.Relay(this.Outp, this);
			IXNEREN.Projects.Em_CreateOutCamParam.Camera(this.Outp, this);
			IXNEREN.Projects.Em_CreateOutCamera.Camera(this.Outp, this);

			if (this.Email_cnt > 0) IXNEREN.Projects.Em_CreateOutEmail.Email(this.Outp, this);
			if (this.Email2_cnt > 0) IXNEREN.Projects.Em_CreateOutEmailAddr.Email(this.Outp, this);

			if (this.Mios_cnto > 0) IXNEREN.Projects.Em_CreateOutMios.Mios(this.Outp, this);
			// The two Mios output builders use separate counts, and each branch of the output
			// chain sets at most one of them.
			if (this.Mios55_cnto > 0) IXNEREN.Projects.Em_CreateOutMiosV55.Mios(this.Outp, this);

			if (this.Datalog_cnt > 0) IXNEREN.Projects.Em_CreateOutDatalogger.Datalogger(this.Outp, this);

			if (this.GbOut_enable) IXNEREN.Projects.Em_CreateOutGeutebruck.Geutebruck(this.Outp, this);
			if (this.Mamba_enable) IXNEREN.Projects.Em_CreateOutMamba.Mamba(this.Outp, this);
			if (this.SmsOut_cnt > 0) IXNEREN.Projects.Em_CreateOutSms.Sms(this.Outp, this);

			if (this.PerOut_cnt > 0) IXNEREN.Projects.Em_CreateOutPeridect.Peridect(this.Outp, this);
			if (this.PerPlusUnit_cnt > 0) IXNEREN.Projects.Em_CreateOutPeridectPlus.PeridectPlus(this.Outp, this);
			if (this.Pelco_cnt > 0) IXNEREN.Projects.Em_CreateOutPelco.Pelco(this.Outp, this);

			// Uses the same Expc_enable and Bus_cnt gate as the input expansion sections, so input
			// and output expansion sections appear together.
			if (this.Expc_enable && this.Bus_cnt > 0) IXNEREN.Projects.Em_CreateOutExp.Exp(this.Outp, this);
			if (this.Expc_enable && this.Bus_cnt > 0) IXNEREN.Projects.Em_CreateOutExpRaw.ExpRaw(this.Outp, this);

			if (this.SwitchOut_enable) IXNEREN.Projects.Em_CreateOutSwitch.Switch(this.Outp, this);

			if (this.Syslog_enable) Em_CreateOutSyslog.Syslog(this.Outp, this);

			if (this.Modbus_enable)
			{
				IXNEREN.Projects.Em_CreateOutModbusSlave.ModbusSlave(this.Outp, this);
				IXNEREN.Projects.Em_CreateOutModbusMaster.ModbusMaster(this.Outp, this);
			}

			if (this.Device_enable) IXNEREN.Projects.Em_CreateOutDevice.Device(this.Outp, this);
			// PoE outputs depend only on PoE_restart_enable. The minimum timeout and
			// forced-disable flag reach the builder through this object.
			if (this.PoE_restart_enable) IXNEREN.Projects.Em_CreateOutPoE.PoE(this.Outp, this);
		}
		#endregion

	}
}
