/*
 * Generic table model stored in a project: each MiosTable has a name and rows, each row holds a
 * fixed number of text columns, and typed row classes read and write those columns. Tables are
 * looked up by name in MiosTables. The Devices table is tied to the Inputs and Outputs tables
 * through DevIdx, which is a device row's position in Devices. Pins can therefore only be added
 * once the device row is in the table, and removing a device renumbers the pins of later devices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;

using DeviceGenerator;

namespace IXNEREN.Simuland4.Devices
{
    #region col
    public class MiosCol
    {
        public string ColText { get; set; }
    }
    public class MiosCols : CollectionBaseEvent<MiosCol>
    {

    }
    #endregion

    #region row
    public class MiosRow
    {
        /// <summary>
        /// Creates cnt empty columns whose text starts null; each typed row class passes its own
        /// column count.
        /// </summary>
        public MiosRow(int cnt)
        {
            Cols = new MiosCols();
            for (int i=0; i<cnt; i++)
                Cols.Add(new MiosCol());
        }

        public MiosCols Cols { get; set; }
    }
    public class MiosRows : CollectionBaseEvent<MiosRow>
    {

    }
    #endregion

    #region table
    public class MiosTable : Setting, IProject
    {
        public MiosTable()
        {
            Version = 1;
            // Placeholder name; each typed table replaces it with its constant, which GetTable
            // matches exactly.
            TabName = "?";
            Rows = new MiosRows();
        }

        /// <summary>
        /// The back reference is left out of XML serialization and hidden from property grids.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public Project Project { get; set; }

        public string TabName { get; set; }
        public int Version { get; set; }
        
        public MiosRows Rows { get; set; }
    }

    public class MiosTables : CollectionBaseEvent<MiosTable>
    {
        public MiosTable GetTable(string tabname)
        {
            // Returns null when no table or more than one table has the name, so a duplicated name
            // hides every copy.
            var n = this.OfType<MiosTable>().Where(w => w.TabName.Equals(tabname));
            if (n.Count() != 1)
                return null;
            return n.Single();
        }
    }

    public class MiosTable_Devices : MiosTable
    {
        public const string m_TabName = "Devices";

        public MiosTable_Devices()
        {
            TabName = m_TabName;
        }

        /// <summary>
        /// Rows with MiosId 0, or with an ID already in the table, are dropped without notice; a
        /// non-numeric ID here or in an existing row makes int.Parse throw.
        /// </summary>
        public void AddRow(MiosRow_Device r)
        {
            int mid = int.Parse(r.MiosId);
            if (mid == 0)
                return;

            if (Rows.Cast<MiosRow_Device>().Where(q => int.Parse(q.MiosId) == mid).Count() > 0)
                return;

            Rows.Add(r);
        }
        public void AddDeviceInOut(MiosTable_DevInputs tin, MiosTable_DevOutputs tout, MiosRow_Device d)
        {
            // MiosProduct must hold a ProductMios member name or Enum.Parse throws; the pin counts
            // for that product come from DeviceMios.
            DeviceGenerator.ProductMios p = (DeviceGenerator.ProductMios)Enum.Parse(typeof(DeviceGenerator.ProductMios), d.MiosProduct);
            int cin = DeviceMios.GetCountInputs(p);
            int cout = DeviceMios.GetCountOutputs(p);
            int devidx = Rows.IndexOf(d);
            for (int i = 0; i < cin; i++)
            {
                // When a row for this device and pin already exists, the loop stops, so the later
                // pins of this device are not added either.
                if (tin.Rows.Cast<MiosRow_DevInput>().Where(q => q.DevIdx == devidx && q.PinIdx == i).Count() > 0)
                    break;
                var r = new MiosRow_DevInput();
                r.DevIdx = devidx;
                r.PinIdx = i;
                r.Enabled = false;
                r.Description = "";
                tin.AddRow(r);
            }
            for (int i = 0; i < cout; i++)
            {
                if (tout.Rows.Cast<MiosRow_DevOutput>().Where(q => q.DevIdx == devidx && q.PinIdx == i).Count() > 0)
                    break;
                var r = new MiosRow_DevOutput();
                r.DevIdx = devidx;
                r.PinIdx = i;
                r.Enabled = false;
                r.Description = "";
                tout.AddRow(r);
            }
        }
        public void Remove(MiosTable_DevInputs tin, MiosTable_DevOutputs tout, MiosRow_Device ddel)
        {
            // The index is taken before the device row is removed, because pin rows refer to
            // devices by this position. Removing the device at index 1 of 3 deletes pins with
            // DevIdx 1 and turns DevIdx 2 into 1.
            int idx = Rows.IndexOf(ddel);

            // ToArray takes a snapshot of the matches, so the rows collection is not changed while
            // it is being enumerated.
            foreach (var r in tin.Rows.Cast<MiosRow_DevInput>().Where(q => q.DevIdx == idx).ToArray())
                tin.Rows.Remove(r);
            foreach (var r in tout.Rows.Cast<MiosRow_DevOutput>().Where(q => q.DevIdx == idx).ToArray())
                tout.Rows.Remove(r);

            foreach (var r in tin.Rows.Cast<MiosRow_DevInput>().Where(q => q.DevIdx > idx).ToArray())
                r.DevIdx--;
            foreach (var r in tout.Rows.Cast<MiosRow_DevOutput>().Where(q => q.DevIdx > idx).ToArray())
                r.DevIdx--;

            Rows.Remove(ddel);
        }
    }

    public class MiosTable_DevInputs : MiosTable
    {
        public const string m_TabName = "Inputs";

        public MiosTable_DevInputs()
        {
            TabName = m_TabName;
        }

        public void AddRow(MiosRow_DevInput r)
        {
            Rows.Add(r);
        }
        public void RemoveRow(MiosRow_DevInput r) 
        {
            Rows.Remove(r);
        }
    }

    public class MiosTable_DevOutputs : MiosTable
    {
        public const string m_TabName = "Outputs";

        public MiosTable_DevOutputs()
        {
            TabName = m_TabName;
        }

        public void AddRow(MiosRow_DevOutput r)
        {
            Rows.Add(r);
        }
        public void RemoveRow(MiosRow_DevOutput r) 
        {
            Rows.Remove(r);
        }
    }

    public class MiosTable_SlotInputs : MiosTable
    {
        public const string m_TabName = "SlotInputs";

        public MiosTable_SlotInputs()
        {
            TabName = m_TabName;
        }

        public void AddRow(MiosRow_SlotInput r)
        {
            Rows.Add(r);
        }
        public void RemoveRow(MiosRow_SlotInput r) 
        {
            Rows.Remove(r);
        }
    }

    public class MiosTable_SlotOutputs : MiosTable
    {
        public const string m_TabName = "SlotOutputs";

        public MiosTable_SlotOutputs()
        {
            TabName = m_TabName;
        }

        public void AddRow(MiosRow_SlotOutput r)
        {
            Rows.Add(r);
        }
        public void RemoveRow(MiosRow_SlotOutput r) 
        {
            Rows.Remove(r);
        }
    }
    #endregion
}
