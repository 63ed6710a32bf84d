/*
 * Two list-item types for device pickers. Mios_Device is a device built from a type template,
 * carrying an ID, a type byte, a name and lists of event and action register bits. Mios_DeviceItem
 * mirrors a row of the project's Devices table: CreateList reads every row into items in row
 * order, and Add writes a new row back through MiosTable_Devices.AddRow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace IXNEREN.Simuland4.Devices
{
    #region Mios_DeviceItem
    public class Mios_Device
    {
        public Mios_Device()
        {
        }
        public Mios_Device(uint deviceId, byte type, string name)
        {
            DeviceId = deviceId;
            Type = type;
            Name = name;
        }

        /// <summary>
        /// Copies the template's type and name under a new ID; the event and action lists are
        /// assigned by reference, so the new device and the template share the same list objects.
        /// </summary>
        public Mios_Device(uint deviceId, Mios_Device md)
        {
            DeviceId = deviceId;
            Type = md.Type;
            Name = md.Name;
            DeviceEvents = md.DeviceEvents;
            DeviceActions = md.DeviceActions;
        }
        public UInt32 DeviceId { get; set; }
        public byte Type { get; set; }
        public string Name { get; set; }
        public List<Mios_RegisterBit> DeviceEvents { get; set; }
        public List<Mios_RegisterBit> DeviceActions { get; set; }

        public string Text  // device names in list, used list without display name property
        {
            get
            {
                return DeviceDesc();
            }
        }
        public int Value   // filed for devices list form
        {
            get
            {
                return (int)DeviceId;
            }
        }

        /// <summary>
        /// For example, DeviceId 12 with Name "Relay" gives "ID 12 [Relay]".
        /// </summary>
        public string DeviceDesc()
        {
            return string.Format("ID {0} [{1}]", DeviceId.ToString(), Name);
        }

    }
    #endregion

    public class Mios_DeviceItem
    {
        public int IdDev;
        public string ConnId;
        public string DevProduct;
        public string Description;

        public string DisplayText
        {
            get
            {
                if (DevProduct.Length > 0)
                    String.Format("ID {0} [{1}]", IdDev, DevProduct);
                else
                    String.Format("ID {0}", IdDev);

                // With IdDev 5 and the empty product and description that CreateList sets, this
                // returns " [ID 5][]".
                return String.Format("{2} [ID {0}][{1}]", IdDev, DevProduct, Description); // notice, we use same parameters in different order
            }
        }
        public static Mios_DeviceItem[] CreateList( Project p)
        {
            List<Mios_DeviceItem> miosids = new List<Mios_DeviceItem>();
            MiosTable_Devices t = new MiosTable_Devices();
            // The new instance only supplies the table name and is replaced by the one held in the
            // project, which must exist exactly once or GetTable returns null.
            t = (MiosTable_Devices)p.MiosTables.GetTable(t.TabName);
            for (int i = 0; i < t.Rows.Count; i++)
            {
                Mios_DeviceItem d = new Mios_DeviceItem();
                d.IdDev = int.Parse((t.Rows[i] as MiosRow_Device).MiosId);
                d.DevProduct = "";  // not used here
                d.Description = "";
                d.ConnId = (t.Rows[i] as MiosRow_Device).ConnId.Clone() as string;
                miosids.Add(d);
            }
            return miosids.ToArray();
        }
        /// <summary>
        /// The row takes its connection id from cid rather than d.ConnId, and AddRow silently drops
        /// it when the ID is 0 or already present.
        /// </summary>
        public static void Add( Project p, Mios_DeviceItem d, string cid)
        {
            MiosTable_Devices t = new MiosTable_Devices();
            t = (MiosTable_Devices)p.MiosTables.GetTable(t.TabName);
            MiosRow_Device r = new MiosRow_Device();
            r.MiosId = d.IdDev.ToString();
            r.MiosProduct = d.DevProduct;
            r.MiosDescription = "not implemented";
            r.ConnId = cid; 
            t.AddRow(r);
        }
    }
}
