/*
 * Builds a status view for a Mios SNMP device. The constructor connects and takes a DeviceStatus
 * snapshot limited to "S_" status entries. It copies values from the device, saves them as
 * default, disconnects and keeps the device's menu description. FillRoot turns that menu into view
 * groups and items, mapping each item's view model to a Dev_ItemMios in devs.MapAny. Read and
 * Write later walk a group tree and use that map to move values between the view and dev3.Configs.
 */
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using System.IO;
using System.Linq;

namespace IXNEREN.Projects
{
	public class Dev_StatusMios : Dev_StatusAny
	{
		/// <summary>
		/// Snapshot from CreateDc; AddTabPage looks up status entries here, not in dev3.
		/// </summary>
		DeviceStatus Ds;
		/// <summary>
		/// Replaced on every Connect; Read and Write look up entries in its Configs.
		/// </summary>
		DeviceSnmpMios dev3;
		/// <summary>
		/// Reassigned by FillRoot, Read and Write; the item walkers use its MapAny.
		/// </summary>
		VM_DeviceStatus devs;

		public Cfg_DeviceMios dm;		
		public Uni_Dev UniDev;

		public Dev_StatusMios(Cfg_DeviceMios d)
		{
			CreateDc(d);
		}
		/// <summary>
		/// Connect must run before DeviceStatus is built from dev3, and the filter is applied
		/// before copying values from the device.
		/// </summary>
		void CreateDc(Cfg_DeviceMios din)
		{			
			dm = din;
			Connect();
			Ds = new DeviceStatus(dev3);

			// AddTabPage later calls Single() on key "S_" + OID name, so each shown menu item
			// needs exactly one surviving entry or it throws.
			Ds.Configs = Ds.Configs.Where(q => q is SnmpUniStatus && (q as SnmpUniStatus).Name.StartsWith("S_")).ToList();
			Ds.CopyFromDeviceDelayed(dev3, 10, 100);

			Ds.SaveAsDefault();
			Disconnect();

			// Read after Disconnect; FillRoot walks this menu description.
			UniDev = dev3.UniStatus;
		}
		/// <summary>
		/// Replaces dev3 with a new device object on every call; a protocol other than Snmp2 or
		/// Snmp3 leaves it created but not connected.
		/// </summary>
		public override void Connect()
		{
			dev3 = new DeviceSnmpMios(dm.MiosProduct, dm.ConnToDevice.Ip.ToString(), dm.Serial, dm.MiosVersion);
			switch (dm.ConnToDevice.Protocol)
			{
				case E_Protocol.Snmp2:
					Cfg_AuthSnmp2 s2 = new Cfg_AuthSnmp2();
					s2.CopyFrom(dm.ConnToDevice.Authentification.Snmp2Write);
					dev3.ConnectSnmpV2(s2.Community);
					break;
				case E_Protocol.Snmp3:
					Cfg_AuthSnmp3 s3m = new Cfg_AuthSnmp3();
					s3m.CopyFrom(dm.ConnToDevice.Authentification.Snmp3Master);
					dev3.ConnectSnmpV3(s3m.User, s3m.Auth, s3m.AuthProtocol, s3m.Priv, s3m.PrivProtocol);
					break;
			}
		}
		public override void Disconnect()
		{
			// Acts on whichever object the latest Connect created.
			dev3.Disconnect();
		}
		public override void FillRoot(VM_DeviceStatus d)
		{
			devs = d;
			foreach (Uni_Menu m in UniDev.Menu)
				AddMenu(devs.MyRoot, m);
		}
		/// <summary>
		/// A menu with submenus gets its own named group; one without is filled straight into r.
		/// Its own items and each direct submenu become tab pages in that group. Example: A with
		/// items and submenus B, C gives group A holding pages A, B, C. Deeper levels are not
		/// walked.
		/// </summary>
		void AddMenu(VM_Val_Group r, Uni_Menu m)
		{
			VM_Val_Group c = r;
			if (m.Submenu.Count() > 0)
			{
				c = new VM_Val_Group();
				c.GroupText = UniDev.GetMenuname(m.Name);
				r.Groups.Add(c);
			}

			if (m.Item.Count() > 0)
				AddTabPage(c, m);
			foreach (Uni_Menu submenu in m.Submenu)
				AddTabPage(c, submenu);
		}

		void AddTabPage(VM_Val_Group vro, Uni_Menu m)
		{
			// Items whose OID FromVersion is above 1 are skipped.
			int uniDevVer = 1;

			VM_Val_Group vrol = new VM_Val_Group();
			vrol.GroupText = UniDev.GetMenuname(m.Name);
			vro.Groups.Add(vrol);

			foreach (Uni_MenuItem mi in m.Item)
			{
				if (mi.Oid.FromVersion > uniDevVer) //device of the same firmware version (e.g. mios 001) responds with different OID values
					continue;

				SnmpUniStatus neededStatusObj = (SnmpUniStatus)Ds.Configs.Where(q => q.Key.Equals("S_" + mi.Oid.Name)).Single();

				VM_Val_Item iv = new VM_Val_Item();
				iv.ItemText = string.Format("{0}", UniDev.GetOidname(mi.Oid.Name));

				// Pairs the status entry with its control so Read and Write can convert values
				// later.
				Dev_ItemMios ci = new Dev_ItemMios();
				ci.Status = neededStatusObj;
				ci.Control = mi.Control;

				ci.TagPropName = mi.Oid.Name;
				ci.TagSubName = mi.Control.Name;

				// The control turns the raw status value into the shown value.
				ci.Val = mi.Control.FromVal(neededStatusObj.Val);

				if (mi.Control is Uni_Control_Bool)
				{
					VM_BoolVal bv = new VM_BoolVal();
					iv.ItemVm = bv;
				}
				else if (mi.Control is Uni_Control_Decimal)
				{
					Uni_Control_Decimal cd = (Uni_Control_Decimal)mi.Control;

					// For example, name "Temp" with unit "C" gives "Temp [C]".
					ci.Label = string.Format("{0} [{1}]", UniDev.GetOidname(mi.Oid.Name), cd.Unit);
					ci.DecimalPlaces = cd.DecPoint;
					ci.MinValue = cd.Min;
					ci.MaxValue = cd.Max;
					ci.IsEditable = !cd.ReadOnly;
					ci.Increment = cd.Scale;

					VM_DoubleVal dv = new VM_DoubleVal();
					iv.ItemVm = dv;
					dv.Label = iv.ItemText;
					dv.IsEditable = !mi.Control.Readonly;
				}
				else if (mi.Control is Uni_Control_Button)
				{
					// Buttons get no view item and no map entry.
					continue;
				}
				else if (mi.Control is Uni_Control_Text)
				{
					VM_StringVal sv = new VM_StringVal() { IsEditable = !mi.Control.Readonly };
					iv.ItemVm = sv;
				}
				else
				{
					VM_StringVal sv = new VM_StringVal();
					iv.ItemVm = sv;
				}

				iv.ItemVm.Label = iv.ItemText;
				iv.ItemVm.Val = ci.Val;
				// ValDef holds the value last read, as the baseline for changes.
				iv.ItemVm.ValDef = iv.ItemVm.Val;

				// Keyed by the view-model object itself, so lookups need the same instance.
				devs.MapAny.Add(iv.ItemVm, ci);
				vrol.Items.Add(iv);
			}
		}

		/// <summary>
		/// Returns null when the file is missing. Otherwise it loads the cached configuration into
		/// a new configurator and stores it as the default cache.
		/// </summary>
		public DeviceConfigurator LoadDc(Cfg_DeviceMios dm)
		{
			if (File.Exists(dm.ConfigFilenameFull))
			{
				DeviceConfigurator dc = new DeviceConfigurator(new DeviceSnmpMios(dm.MiosProduct, dm.MiosVersion));
				dc.CopyFromCache(DeviceConfigurator.LoadFromFile(dm.ConfigFilenameFull));
				dc.SaveCacheDefault();
				return dc;
			}
			return null;
		}

		public override void Read(VM_DeviceStatus d, VM_Val_Group g)
		{
			if (g == null)
				return;
			devs = d;
			ReadItems(g);
		}

		/// <summary>
		/// Refreshes every mapped item in this group, then recurses into child groups. Unmapped
		/// items and those with no status or control are left alone. Single() throws unless exactly
		/// one dev3 entry has the key.
		/// </summary>
		void ReadItems(VM_Val_Group c)
		{
			foreach (VM_Val_Item iv in c.Items)
			{
				if (devs.MapAny.ContainsKey(iv.ItemVm))
				{
					Dev_ItemMios ci = (Dev_ItemMios)devs.MapAny[iv.ItemVm];
					if (ci.Status == null | ci.Control == null)
						continue;
					SnmpUniStatus n = (SnmpUniStatus)dev3.Configs.Where(q => q.Key.Equals(ci.Status.Key)).Single();
					iv.ItemVm.Val = ci.Control.FromVal(n.Val);
					iv.ItemVm.ValDef = iv.ItemVm.Val;
				}
			}

			foreach (VM_Val_Group cc in c.Groups)
				ReadItems(cc);
		}

		public override void Write(VM_DeviceStatus d, VM_Val_Group g)
		{
			if (g == null)
				return;
			devs = d;

			WriteItems(g);
		}

		/// <summary>
		/// Converts each mapped view value with the control's ToVal and stores it in the matching
		/// dev3 entry, then makes it the new ValDef baseline. Child groups are handled after the
		/// items.
		/// </summary>
		void WriteItems(VM_Val_Group c)
		{
			foreach (VM_Val_Item iv in c.Items)
			{
				if (devs.MapAny.ContainsKey(iv.ItemVm))
				{
					Dev_ItemMios ci = (Dev_ItemMios)devs.MapAny[iv.ItemVm];
					if (ci.Status == null | ci.Control == null)
						continue;
					SnmpUniStatus n = (SnmpUniStatus)dev3.Configs.Where(q => q.Key.Equals(ci.Status.Key)).Single();
					n.Val = ci.Control.ToVal(iv.ItemVm.Val);
					iv.ItemVm.ValDef = iv.ItemVm.Val;
				}
			}

			foreach (VM_Val_Group cc in c.Groups)
				WriteItems(cc);
		}
	}
}
