/*
 * Builds a read-only status view of a device's configuration objects and can later refresh it from
 * the device. At construction a DeviceStatus snapshot is taken in one of two ways: from a status
 * file through a virtual device, or from the device itself. A network device is connected, logged
 * in with the credentials for the detected protocol, read and then disconnected, while a USB
 * device object is taken from its configuration without connecting. FillRoot sorts the snapshot's
 * configs into the status tree, gathers configs of one type into tables, and turns each
 * displayable property into a value item registered in the view model's MapAny. Read later walks
 * those items and reloads each value through its registered property from dev3.
 */
using IXNEREN.Simuland4.Devices;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices.Resources;
using IXNEREN.Translates;
using SimulandFileConverter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;


namespace IXNEREN.Projects
{
	public class Dev_StatusIxneren : Dev_StatusAny
	{
		/// <summary>
		/// Set only by the second constructor; when true, CreateDc fills the snapshot from the
		/// status file instead of reading a device.
		/// </summary>
		bool IsFile = false;
		/// <summary>
		/// True only when the configuration's runtime type is exactly Cfg_DeviceIxnerenUsb, because
		/// Equals compares types exactly and a subclass would not match; Connect and Disconnect
		/// then return at once.
		/// </summary>
		bool IsUsb = false;
		/// <summary>
		/// Snapshot of the device's configs that FillRoot lays out; the file load and save
		/// overrides work on it.
		/// </summary>
		public DeviceStatus Ds;
		Cfg_DeviceIxneren DevMet;
		/// <summary>
		/// Device handle used for the connection and, in ReadItems, as the source of fresh values.
		/// </summary>
		public DeviceIxneren dev3;
		/// <summary>
		/// Holds the same device configuration as DevMet; FillRoot sets both from the view model
		/// when CreateDc never ran.
		/// </summary>
		Cfg_DeviceIxneren dm;
		/// <summary>
		/// View model whose MapAny links each created item VM to the config and property it shows;
		/// FillRoot clears it, AddDefCfg fills it, and AddTabRowLabel and ReadItems look items up
		/// in it.
		/// </summary>
		VM_DeviceStatus devs;


		/// <summary>
		/// For a network device the constructor connects and logs in through CreateDc, so it blocks
		/// on network I/O and any connection or login failure surfaces here.
		/// </summary>
		public Dev_StatusIxneren(Cfg_DeviceIxneren d)
		{
			this.IsUsb = d.GetType().Equals(typeof(IXNEREN.Projects.Cfg_DeviceIxnerenUsb));
			this.DevMet = d;

			CreateDc(d);

		}
		public Dev_StatusIxneren(Cfg_DeviceIxneren d,bool isFile)
		{
			// Must be assigned before CreateDc, which branches on it.
			this.IsFile = isFile;
			this.IsUsb = d.GetType().Equals(typeof(IXNEREN.Projects.Cfg_DeviceIxnerenUsb));
			this.DevMet = d;

			CreateDc(d);

		}
		/// <summary>
		/// Each file path here, loading as well as saving, calls SaveAsDefault on the snapshot
		/// before touching the file.
		/// </summary>
		public override void SaveStatusFile(string fname)
		{
			Ds.SaveAsDefault();
			Ds.SaveFileDefault(fname);
		}

		/// <summary>
		/// Intentionally empty; status values are written only through SaveStatusFile.
		/// </summary>
		public override void Save()
		{
		}

		
		/// <summary>
		/// Builds the device handle from product, version and the IP connection's text, then
		/// connects. CheckAndRepairSnmpVersion runs before login. Login depends on the detected
		/// protocol: PGM uses the master password, SNMPv2c the write community, and SNMPv3 the
		/// master user with its auth and privacy settings. Any other protocol value leaves the
		/// device connected but not logged in.
		/// </summary>
		public override void Connect()
		{
			if (IsUsb)
			{
				return;
			}
			dev3 = DeviceIxneren.GetIxnerenDevice(this.DevMet.IxnerenProduct, this.DevMet.IxnerenVersion, this.DevMet.IpConn.ToString());
			dev3.Connect();
			// nach dem Connect prüfen ob der benutzer ein Änderung an der SNMP-Version wünscht
			// einmal wegen automaischer Erkennung, zum anderen wenn eine manuelle Auswahl gemacht wird
			CheckAndRepairSnmpVersion(dev3, this.DevMet);
			dev3.Con.sim4SkipPublic = true;
			switch (dev3.Con.ProtocolDetected)
			{
				

				case DevProtocol.Pgm:
					var authPgm = new Cfg_AuthPgm();
					authPgm.CopyFrom(DevMet.Authentification.PgmMaster);
					dev3.Login(LoginLevelIxnerenDevice.Master, authPgm.Pwd);
					break;

				case DevProtocol.Snmpv2c:
					var authSnmp2 = new Cfg_AuthSnmp2();
					authSnmp2.CopyFrom(DevMet.Authentification.Snmp2Write);
					dev3.LoginSnmpV2c(authSnmp2.Community);
					break;

				case DevProtocol.Snmpv3:
					var authSnmp3 = new Cfg_AuthSnmp3();
					authSnmp3.CopyFrom(DevMet.Authentification.Snmp3Master);
					dev3.LoginSnmpV3(authSnmp3.User, authSnmp3.Auth, authSnmp3.AuthProtocol, authSnmp3.Priv, authSnmp3.PrivProtocol);
					break;
			}

		}

		/// <summary>
		/// Logs out before disconnecting; for a non-USB device it dereferences dev3 unchecked, so
		/// Connect must have run first.
		/// </summary>
		public override void Disconnect()
		{
			if (IsUsb)
			{
				return;
			}
			dev3.Logout();
			dev3.Disconnect();
		}


		/// <summary>
		/// Unlike LoadFile, returns the errors reported by TryCopyFromCache so a caller can see
		/// what did not apply.
		/// </summary>
		public override BaseError[] TryLoadFile(string fname)
		{
			Ds.SaveAsDefault();
			ConfigCache c = DeviceStatus.LoadFromFile(fname);
			return Ds.TryCopyFromCache(c);
		}
		public override void LoadFile(string fname)
		{
			Ds.SaveAsDefault();
			Ds.CopyFromCache(DeviceStatus.LoadFromFile(fname));
		}


		


		/// <summary>
		/// On the file path no connection is made. On the device path the order matters. Connect
		/// opens the network session. For USB, Connect returns at once and dev3 is replaced by
		/// d.Dev. The snapshot is then built over dev3, filled from it, marked with SaveAsDefault
		/// and finally disconnected. Afterwards dev3 stays assigned but closed.
		/// </summary>
		public void CreateDc(Cfg_DeviceIxneren d)
		{
			this.dm = d;

			if (this.IsFile)
			{
				// The virtual device gives the snapshot the layout of this product and version,
				// and the file's values are then copied into it.
				this.dev3 = DeviceIxneren.GetVirtualDevice(this.DevMet.IxnerenProduct, this.DevMet.IxnerenVersion, this.DevMet.IpConn.ToString());
				this.Ds = new DeviceStatus((Simuland4.Devices.Device)this.dev3);

				this.Ds.CopyFromCache(DeviceStatus.LoadFromFile(this.dm.StatusFilenameFull));
				return;
			}

			Connect();
			if (this.IsUsb)
			{
				dev3 = d.Dev;
			}
			this.Ds = new DeviceStatus((Simuland4.Devices.Device)this.dev3);
			Ds.CopyFromDevice((Simuland4.Devices.Device)this.dev3);
			Ds.SaveAsDefault();
			Disconnect();
		}

		

		/// <summary>
		/// Always null; AddDefCfg uses it as the fallback, so a port item gets null names and remap
		/// unless its config supplies a non-empty PortNames property.
		/// </summary>
		string[] PortNames { get
			{

				return null;
			} }
		
		int[] PortRemap { get
			{
                return null;
				
            }  }



		

		/// <summary>
		/// Rebuilds the root groups from scratch. Tree items claim their configs first. Security
		/// configs left over are dropped. Everything else goes into an Unassigned group, bundled by
		/// type. Example: configs A and B named in the tree, S a SecurityBaseConfig, and X1 and X2
		/// of one unlisted type. A and B land in the tree, S is not shown, and Unassigned holds one
		/// table group with X1 and X2.
		/// </summary>
		public override void FillRoot(VM_DeviceStatus d)
		{
			if (this.dm == null)
			{
				this.dm = d.DevIxneren;
				this.DevMet = d.DevIxneren;
			}
			this.devs = d;
			this.devs.MapAny.Clear();
			// A snapshot created here is built over dm.Dev but not filled with CopyFromDevice.
			if (this.Ds == null)
			{
				this.Ds = new DeviceStatus((Simuland4.Devices.Device)this.dm.Dev);
			}
			List<BaseConfig> bcs = new List<BaseConfig>();
			bcs.AddRange(this.Ds.Configs);

			var g = this.devs.MyRoot;

			g.Groups.Clear();
			this.AddCfgTreeItems(g, bcs, CfgTree.TreeStatus);

			// Removes SecurityBaseConfig and its subclasses from what is left, so they never
			// appear.
			this.GetListAndRemove(bcs, typeof(SecurityBaseConfig));

			if (bcs.Count > 0)
			{
				VM_Val_Group vgRest = new VM_Val_Group();
				vgRest.GroupText = TM_Text.Unassigned;
				g.Groups.Add(vgRest);

				// Each pass removes at least bcs[0], since its own type is assignable from itself,
				// so the loop ends. Remaining configs of derived types join the group of an
				// earlier base-type config.
				while (bcs.Count() > 0)
				{
					BaseConfig c = bcs[0];
					this.AddVr(vgRest, this.GetListAndRemove(bcs, c.GetType()));
				}
			}

		}

		/// <summary>
		/// Walks the tree definition depth first. A leaf key pulls all configs of the named type,
		/// and a node with children becomes a group titled by its resource text, or by the raw key
		/// if there is none. A group is attached only if it received at least one subgroup, so
		/// empty branches disappear. Earlier items take their configs first, because claimed
		/// configs leave bcs.
		/// </summary>
		void AddCfgTreeItems(VM_Val_Group v, List<BaseConfig> bcs, List<CfgTreeItem> items)
		{

			foreach (CfgTreeItem cti in items)
			{
				if (cti.Group.Count == 0)
				{
					// The type name is built from the tree key in the DevicesIxneren assembly. An
					// unknown key gives null, which GetListAndRemove turns into an empty result.
					Type t = Type.GetType("IXNEREN.Simuland4.Devices." + cti.Key + ", DevicesIxneren");
					this.AddVr(v, this.GetListAndRemove(bcs, t));
				}
				else
				{
					VM_Val_Group vgg = new VM_Val_Group();
					vgg.GroupText = TM_Text.ResourceManager.GetString(cti.Key) ?? cti.Key;
					this.AddCfgTreeItems(vgg, bcs, cti.Group);
					if (vgg.Groups.Count > 0)
					{
						v.Groups.Add(vgg);
					}
				}
			}

		}

		/// <summary>
		/// Matches t and any derived type, keeps the list order, and mutates bcs by removing every
		/// returned config.
		/// </summary>
		BaseConfig[] GetListAndRemove(List<BaseConfig> bcs, Type t)
		{
			if (t == null)
			{
				return new BaseConfig[] { };
			}

			BaseConfig[] cfgs = bcs.Where(w => t.IsAssignableFrom(w.GetType())).ToArray();

			foreach (BaseConfig cfg in cfgs)
			{
				bcs.Remove(cfg);
			}

			return cfgs;
		}

		/// <summary>
		/// One config becomes a single group of property items. Several configs share one group
		/// that holds a comparison table plus one subgroup per config, and each subgroup is also
		/// entered as a table row.
		/// </summary>
		void AddVr(VM_Val_Group v, BaseConfig[] cc)
		{
			if (cc.Length == 0)
			{
				return;
			}
			VM_Val_Group vv;

			

			if (cc.Length == 1)
			{
				vv = new VM_Val_Group();
				vv.GroupText = CfgTranslate.Config(cc[0]);
				this.AddDefCfg(vv, cc[0]);
				v.Groups.Add(vv);
			}
			else
			{
				VM_Val_Group vv2 = new VM_Val_Group();
				vv2.GroupText = CfgTranslate.ConfigGroup(cc);
				VM_TableConfig tab = this.AddTab(vv2);
				// Counter is 1-based. Example: three configs that CfgTranslate.Config names
				// "Relay" give "Relay 1", "Relay 2" and "Relay 3". A PoE config gives "Relay 2
				// (port)", and an IPortConfig uses just its port name.
				int i = 0;
				foreach (BaseConfig bc in cc)
				{
					i++;
					string colName = bc.Key;
					if (bc is IPortConfig)
					{
						colName = ((IPortConfig)bc).PortName;
					}
					else if (bc is IpWatchSwitchPoeConfig)
					{
						IpWatchSwitchPoeConfig bp = (IpWatchSwitchPoeConfig)bc;
						colName = $"{CfgTranslate.Config(bc)} {i} ({bp.PortName})";
					}
					else
					{
						colName = $"{CfgTranslate.Config(bc)} {i}";
					}
					vv = new VM_Val_Group();
					vv.GroupText = colName;
					// AddDefCfg must run before AddTabRow: it fills vv.Items and registers each
					// item in MapAny, which AddTabRowLabel then queries with Single.
					this.AddDefCfg(vv, bc);
					vv2.Groups.Add(vv);
					this.AddTabRow(tab, vv, bc);
					
				}
				v.Groups.Add(vv2);
				
			}


		}

		/// <summary>
		/// Places the table as an item of the group, ahead of the per-config subgroups added
		/// afterwards.
		/// </summary>
		VM_TableConfig AddTab(VM_Val_Group g)
		{
			VM_TableConfig vt = new VM_TableConfig();
			VM_Val_Item vi = new VM_Val_Item();
			vi.ItemVm = vt;
			g.Items.Add(vi);
			return vt;
		}

		/// <summary>
		/// The row is named after the subgroup and padded to the current column count before its
		/// items are placed, so existing columns already have a cell to index.
		/// </summary>
		void AddTabRow(VM_TableConfig t, VM_Val_Group vv2, BaseConfig c)
		{
			if (t == null)
			{
				return;
			}

			C_ValTab_Row r = new C_ValTab_Row();
			r.RowName = vv2.GroupText;
			this.AddMissingCell(r, t);
			t.Rows.Add(r);

			foreach (VM_Val_Item gi in vv2.Items)
			{

				this.AddTabColumn(t, r, gi, c);

			}
		}

		/// <summary>
		/// Appends unavailable cells until the row matches the column count. Example: a row with 2
		/// cells in a 5-column table gets 3 placeholder cells.
		/// </summary>
		void AddMissingCell(C_ValTab_Row r, VM_TableConfig t)
		{
			for (int i = r.Cells.Count; i < t.Columns.Count; i++)
			{
				C_ValTab_Cell cvc = new C_ValTab_Cell();
				cvc.IsAvailable = false;
				r.Cells.Add(cvc);
			}
		}

		/// <summary>
		/// Routes an item to its column. MIOS action and event tables and event values use a fixed
		/// pair of columns. The simple value kinds use a column matched by label. Every other item
		/// is left out of the table.
		/// </summary>
		void AddTabColumn(VM_TableConfig t, C_ValTab_Row r, VM_Val_Item gi, BaseConfig c)
		{
            if (c != null)
            {
                if ((c is MiosActionTableConfig) || (c is MiosEventTableConfig))
                {
                    var vm = gi.ItemVm as VM_MiosSlotVal;
                    if (vm == null) return;

                    AddTabRowLabel(r, gi);

                    // The first row creates two columns, each initially named after the item's
                    // label, and renames them MIOS and ROW. Every later row reuses columns 0 and
                    // 1, placing the same item in both cells.
                    if (t.Columns.Count() >= 2)
                    {
                        AddTabColumn2(t, r, gi, t.Columns[0], c);
                        AddTabColumn2(t, r, gi, t.Columns[1], c);
                    }
                    else
                    {
                        AddTabColumn2(t, r, gi, null, c);
                        AddTabColumn2(t, r, gi, null, c);

                        t.Columns[0].ColName = "MIOS";
                        t.Columns[1].ColName = "ROW";

                        t.IsMiosSlotRow = true;
                    }
                    return;
                }
            }

            // An item that fails all these type tests gets the input/output pair only if it is an
            // event value. Otherwise it stays in its group but gets no table cell.
            if (!(gi.ItemVm is VM_BoolVal || gi.ItemVm is VM_IntVal || gi.ItemVm is VM_DoubleVal || gi.ItemVm is VM_EnumVal || gi.ItemVm is VM_StringVal || gi.ItemVm is VM_IpVal || gi.ItemVm is VM_MacVal))
            {
                if (gi.ItemVm is VM_EventVal)
                {
                    var vm = gi.ItemVm as VM_EventVal;
                    if (vm == null) return;

                    AddTabRowLabel(r, gi);

                    if (t.Columns.Count() >= 2)
                    {
                        AddTabColumn2(t, r, gi, t.Columns[0], c);
                        AddTabColumn2(t, r, gi, t.Columns[1], c);
                    }
                    else
                    {
                        AddTabColumn2(t, r, gi, null, c);
                        AddTabColumn2(t, r, gi, null, c);

                        t.Columns[0].ColName = Translates.TM_Text.Input;
                        t.Columns[1].ColName = TM_Text.Output;
                        t.IsEvent = true;
                    }
                    return;
                }

                return;
            }


            // Columns are matched by label text, and enums must also share EnumType. Example: two
            // enum properties both labelled "Mode" with different enum types get two separate
            // "Mode" columns, since tc stays null and a new one is created.
            C_ValTab_Column[] tcs = t.Columns.Where(w => w.ColName.Equals(gi.ItemVm.Label)).ToArray();

			C_ValTab_Column tc = (tcs.Length != 0) ? tcs[0] : null;
			if (gi.ItemVm is VM_EnumVal)
			{
				tc = null;
				foreach (C_ValTab_Column nc in tcs)
				{
					VM_EnumVal ev1 = (VM_EnumVal)gi.ItemVm;
					VM_EnumVal ev2 = (VM_EnumVal)nc.VM;
					if (ev1.EnumType == ev2.EnumType)
					{
						tc = nc;
						break;
					}
				}
			}
			this.AddTabRowLabel(r, gi);
			this.AddTabColumn2(t, r, gi,tc, c);
		}

		/// <summary>
		/// Only the row's first placed item sets the label. Single throws unless exactly one MapAny
		/// entry matches. A MIOS slot item is looked up by its VmId rather than by the item itself.
		/// </summary>
		private void AddTabRowLabel(C_ValTab_Row r, VM_Val_Item gi)
		{

			if (r.RowLabel != null) return;

			if (gi.ItemVm is VM_MiosSlotVal)
			{
				var dev=((Dev_ItemIxneren)this.devs.MapAny.Where(w => w.Key.Equals((gi.ItemVm as VM_MiosSlotVal).VmId)).Single().Value);
				r.RowLabel = C_Label.GetLabel(this.DevMet.Labels, dev.Config);
			}
			else
			{
				var dev = ((Dev_ItemIxneren)this.devs.MapAny.Where(w => w.Key.Equals(gi.ItemVm)).Single().Value);
				r.RowLabel = C_Label.GetLabel(this.DevMet.Labels, dev.Config);

			}

		}

		/// <summary>
		/// A null column creates a new one titled by the item's label and pads every row, including
		/// r, so the index below always has a cell in r.
		/// </summary>
		private void AddTabColumn2(VM_TableConfig t, C_ValTab_Row r, VM_Val_Item gi, C_ValTab_Column col,  BaseConfig c)
		{


			if (col == null)
			{

				col = new C_ValTab_Column();

				col.ColName = gi.ItemVm.Label;

				col.VM = gi.ItemVm;
				t.Columns.Add(col);

				foreach (C_ValTab_Row row in t.Rows)
				{
					this.AddMissingCell(row, t);
				}
			}

			int ci = t.Columns.IndexOf(col);
			C_ValTab_Cell cell = r.Cells[ci];
			cell.IsAvailable = true;
			cell.VM = gi.ItemVm;
		}


		/// <summary>
		/// Properties with OrderAttribute come first by ascending Order, followed by the rest in
		/// reflection order; Union drops duplicates. Properties marked ValueButton or
		/// ValueDoNotDisplay, RemapRow properties and unmapped types get no item.
		/// </summary>
		void AddDefCfg(VM_Val_Group g, BaseConfig c)
		{
			IOrderedEnumerable<PropertyInfo> pis = c.GetType().GetProperties()
			.Where(p => p.GetCustomAttributes(typeof(OrderAttribute), true).Length > 0)
			.OrderBy(p => ((OrderAttribute)p.GetCustomAttributes(typeof(OrderAttribute), true)[0]).Order);

			IEnumerable<PropertyInfo> pe = c.GetType().GetProperties()
			.Where(p => p.GetCustomAttributes(typeof(OrderAttribute), true).Length == 0);

			foreach (PropertyInfo pi in pis.Union(pe))
			{
				VM_Val_Item vv = new VM_Val_Item();
				string k = CfgTranslate.ConfigProperty(c, pi.Name);
				vv.ItemText = k;

				Dev_ItemIxneren di = new Dev_ItemIxneren();
				di.Config = c;
				di.PropInfo = pi;

				if ((pi.GetCustomAttributes(typeof(ValueButtonAttribute), true).Length == 0) && (pi.GetCustomAttributes(typeof(ValueDoNotDisplayAttribute), true).Length == 0))
				{
					// A throwing getter leaves the value as an empty string instead of aborting
					// the whole group.
					object val = "";
					try
					{
						val = pi.GetValue(c, null);
					}
					catch
					{
					}

					// For this status type only the Items property is shown, as a table holding
					// the raw value.
					if (c is DynamicMacListStatus)
					{
						if (!pi.Name.Equals("Items"))
						{
							continue;
						}
						VM_TableConfig tc = new VM_TableConfig();
						tc.Val = val;
						vv.ItemVm = tc;
					}
					else if (pi.PropertyType.Equals(typeof(bool)))
					{
						vv.ItemVm = new VM_BoolVal { Label = k, Val = val, ValDef = val };
					}
					else if (pi.PropertyType.Equals(typeof(MultiBools)))
					{
						vv.ItemVm = new VM_BoolMultiVal { Label = k, Val = val, ValDef = val };
					}
					else if (pi.PropertyType.Equals(typeof(MultiEnums)))
					{
						vv.ItemVm = new VM_VLANList { Label = k, Val = val, ValDef = val };
					}
					else if (pi.PropertyType.IsEnum)
					{
						if (pi.GetCustomAttributes(typeof(ValueRadioButtonAttribute), true).Length != 0)
						{
							vv.ItemVm = new VM_RadioVal { Label = k, EnumType = pi.PropertyType, Val = val, ValDef = val };
						}
						else
						{
							vv.ItemVm = new VM_EnumVal { Label = k, EnumType = pi.PropertyType, Val = val, ValDef = val };
						}

					}
					else if (pi.PropertyType.Equals(typeof(string)))
					{
						// A string marked NumericValue is shown as an integer item.
						if (pi.GetCustomAttributes(typeof(NumericValue), true).Length != 0)
						{
							vv.ItemVm = new VM_IntVal { Label = k, Val = val, ValDef = val };
						}
						else
						{
							VM_StringVal vs = new VM_StringVal { Label = k, Val = val, ValDef = val };
							vv.ItemVm = vs;
						}

					}
					else if (pi.PropertyType.Equals(typeof(RemapRow)))
					{
						// A RemapRow property is skipped and gets no value item.
						continue;
					}
					else if (pi.PropertyType.Equals(typeof(IpAddr)))
					{
						vv.ItemVm = new VM_IpVal { Label = k, Val = val, ValDef = val };
					}
					else if (pi.PropertyType.Equals(typeof(IpMask)))
					{
						vv.ItemVm = new VM_IpMaskVal { Label = k, Val = val, ValDef = val };
					}
					else if (pi.PropertyType.Equals(typeof(MacAddr)))
					{
						vv.ItemVm = new VM_MacVal { Label = k, Val = val, ValDef = val };
					}
					else if (pi.PropertyType.Equals(typeof(uint)) || pi.PropertyType.Equals(typeof(int)) || pi.PropertyType.Equals(typeof(long)))
					{
						// The empty value and port lists may come from same-named properties on
						// the config. A config that exposes a non-empty PortNames must also expose
						// PortRemap as an int array, because it is read unchecked.
						if (pi.GetCustomAttributes(typeof(PortControlAttribute), true).Length != 0)
						{
							int emptyVal = 0;
							string[] p1 = this.PortNames;
							int[] p2 = this.PortRemap;

							{
								if(c.GetType().GetProperties().Where(x=>x.Name== "PortValueControlEmptyValue").Count()>0)
								{
									// The unboxing cast requires the property value to be an
									// Int32.
									emptyVal = (Int32)c.GetType().GetProperty("PortValueControlEmptyValue").GetValue(c, null);
								}
								if ((c.GetType().GetProperties().Where(x => x.Name == "PortNames").Count() > 0)&& (((String[])c.GetType().GetProperty("PortNames").GetValue(c, null)).Count() > 0))
								{
									p1 = (String[])c.GetType().GetProperty("PortNames").GetValue(c, null);
									p2 = (Int32[])c.GetType().GetProperty("PortRemap").GetValue(c, null);
									
								}
							}
							

							// EmptyVal is assigned only when non-zero; otherwise VM_PortVal keeps
							// its own default.
							if(emptyVal==0)
							{
								vv.ItemVm = new VM_PortVal { Label = k, Val = val, ValDef = val, PortNames = p1, PortRemap = p2, CreateList = true };

							}
							else
							{
								vv.ItemVm = new VM_PortVal { Label = k, Val = val, ValDef = val, PortNames = p1, PortRemap = p2, EmptyVal = emptyVal, CreateList = true };
							}
							
						}
						else
						{
							// int and long use MinVal and MaxVal, while uint uses VM_UIntVal with
							// the attribute bounds cast to uint.
							VM_IntVal vi = null;
							if (pi.PropertyType.Equals(typeof(int))|| pi.PropertyType.Equals(typeof(long)))
							{
								vi = new VM_IntVal { Label = k, Val = val, ValDef = val };
								if (pi.GetCustomAttributes(typeof(ValueMinValueAttribute), true).Length != 0)
								{
									ValueMinValueAttribute ma = (ValueMinValueAttribute)pi.GetCustomAttributes(typeof(ValueMinValueAttribute), true)[0];
									vi.MinVal =ma.MinValue;
								}
								if (pi.GetCustomAttributes(typeof(ValueMaxValueAttribute), true).Length != 0)
								{
									ValueMaxValueAttribute ma = (ValueMaxValueAttribute)pi.GetCustomAttributes(typeof(ValueMaxValueAttribute), true)[0];
									vi.MaxVal = ma.MaxValue;
								}
							}
							else if (pi.PropertyType.Equals(typeof(uint)))
							{
								vi = new VM_UIntVal { Label = k, Val = val, ValDef = val };
								VM_UIntVal vu = (VM_UIntVal)vi;
								if (pi.GetCustomAttributes(typeof(ValueMinValueAttribute), true).Length != 0)
								{
									ValueMinValueAttribute ma = (ValueMinValueAttribute)pi.GetCustomAttributes(typeof(ValueMinValueAttribute), true)[0];
									vu.MinValUInt = (uint)ma.MinValue;
								}
								if (pi.GetCustomAttributes(typeof(ValueMaxValueAttribute), true).Length != 0)
								{
									ValueMaxValueAttribute ma = (ValueMaxValueAttribute)pi.GetCustomAttributes(typeof(ValueMaxValueAttribute), true)[0];
									vu.MaxValUInt = (uint)ma.MaxValue;
								}
							}

							vv.ItemVm = vi;
							if (pi.GetCustomAttributes(typeof(ValueShowHexAttribute), true).Length != 0)
							{
								vi.HexDisplay = true;
							}
							if (pi.GetCustomAttributes(typeof(ValueDecimalPointAttribute), true).Length != 0)
							{
								ValueDecimalPointAttribute vd = (ValueDecimalPointAttribute)pi.GetCustomAttributes(typeof(ValueDecimalPointAttribute), true)[0];
								vi.DecPlaces = vd.DecimalPlaces;
							}

						}
					}
					else if (pi.PropertyType.Equals(typeof(decimal)))
					{
						VM_DoubleVal vd = new VM_DoubleVal { Label = k, Val = val, ValDef = val };
						if (pi.GetCustomAttribute(typeof(ScaleAttribute), true) != null)
						{
							ScaleAttribute sa = (ScaleAttribute)pi.GetCustomAttribute(typeof(ScaleAttribute), true);
							vd.Scale = sa.Scale;
						}
						if (pi.GetCustomAttributes(typeof(ValueMinValueAttribute), true).Length != 0)
						{
							ValueMinValueAttribute ma = (ValueMinValueAttribute)pi.GetCustomAttributes(typeof(ValueMinValueAttribute), true)[0];
							vd.MinVal = (double)ma.MinValue;
						}
						if (pi.GetCustomAttributes(typeof(ValueMaxValueAttribute), true).Length != 0)
						{
							ValueMaxValueAttribute ma = (ValueMaxValueAttribute)pi.GetCustomAttributes(typeof(ValueMaxValueAttribute), true)[0];
							vd.MaxVal = (double)ma.MaxValue;
						}
						// A step is applied only when exactly one ValueStepAttribute is present.
						if (pi.GetCustomAttributes(typeof(ValueStepAttribute), true).Length == 1)
						{
							ValueStepAttribute rsa = (ValueStepAttribute)pi.GetCustomAttributes(typeof(ValueStepAttribute), true)[0];
							vd.Step = (double)rsa.StepValue;
						}
						if (pi.GetCustomAttribute(typeof(ValueDecimalPointAttribute), true) != null)
						{
							ValueDecimalPointAttribute dp = (ValueDecimalPointAttribute)pi.GetCustomAttribute(typeof(ValueDecimalPointAttribute), true);
							vd.DecPoint = dp.DecimalPlaces;
						}
						if (pi.GetCustomAttribute(typeof(DivisibilityAttribute), true) != null)
						{
							DivisibilityAttribute dp = (DivisibilityAttribute)pi.GetCustomAttribute(typeof(DivisibilityAttribute), true);
							vd.Divisibility = dp.Divisibility;
						}
						vv.ItemVm = vd;
					}
					else
					{
						continue;
					}
					// Every item is read-only and is registered in MapAny under its own VM, which
					// later table and read lookups rely on.
					vv.ItemVm.IsEditable = false;
					this.devs.MapAny.Add(vv.ItemVm, di);
					g.Items.Add(vv);

				}


			}
		}



		/// <summary>
		/// A null group does nothing; otherwise the given view model's MapAny drives the refresh.
		/// </summary>
		public override void Read(VM_DeviceStatus d, VM_Val_Group g)
		{
			if (g == null)
			{
				return;
			}
			this.devs = d;
			this.ReadItems(g);
		}

		/// <summary>
		/// For each mapped item, finds the config in dev3.Configs with the same Key, and Single
		/// throws unless exactly one exists. It reads the property from that config rather than
		/// from the snapshot Ds, then recurses into subgroups.
		/// </summary>
		void ReadItems(VM_Val_Group c)
		{
			foreach (VM_Val_Item ci in c.Items)
			{
				Dev_ItemIxneren cit;
				if (this.devs.MapAny.ContainsKey(ci.ItemVm))
				{
					cit = (Dev_ItemIxneren)this.devs.MapAny[ci.ItemVm];
					if ((cit.Config != null) && (cit.PropInfo != null))
					{
						var x = this.dev3.Configs.Where(w => w.Key.Equals(cit.Config.Key)).Single();
						object val = cit.PropInfo.GetValue(x, null);

						
						// Table values are assigned through the item's Dispatcher; all other kinds
						// are set on the calling thread.
						if (ci.ItemVm is VM_TableConfig vrs)
						{
							ci.Dispatcher.Invoke(() => {
								ci.ItemVm.Val = val;
							});
						}
						else
						{
							ci.ItemVm.Val = val;
						}
						
					}

				}
			}
			foreach (VM_Val_Group vv in c.Groups)
			{
				this.ReadItems(vv);
			}
		}

	}
}
