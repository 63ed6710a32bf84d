/*
 * Maps one table row onto a class: properties marked with IndexAttribute form the row's index, and
 * the other RWItem properties are its columns, so a row value lives at RootTableEntryOid, then a
 * column number, then the encoded index. Indexes and Columns are found by reflection on first
 * access and cached. GetIndexes encodes the index values as OID components, and SetIndexes decodes
 * them from a full OID. ContainRWItem compares an OID against this row's columns and indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using IXNEREN.Devices;
using IXNEREN.Simuland4.SnmpSharpNet;

namespace IXNEREN.Simuland4.Devices
{
    public abstract class EntryConfigNewItem : BaseNewConfig
    {
        public EntryConfigNewItem(Oid rootTableEntryOid)
        {
            RootTableEntryOid = rootTableEntryOid;
        }

        public EntryConfigNewItem(int[] rootTableEntryOid) : this(new Oid(rootTableEntryOid)) { }

        public EntryConfigNewItem(string rootTableEntryOid) : this(new Oid(rootTableEntryOid)) { }

        private List<RWItem> _indexes;
        private List<RWItem> _columns;

        public IEnumerable<RWItem> Indexes
        {
            get
            {
                if (_indexes == null)
                {
                    // Sorted by IndexPosition, so the [Index(1)] property comes first in the
                    // encoded suffix whatever its declaration order; each such property must hold
                    // an RWItem, or the cast below throws.
                    var indexesInfo = GetType().GetProperties().Where(p => p.GetCustomAttributes(typeof(IndexAttribute), true).Length > 0)
                        .OrderBy(p => ((IndexAttribute)p.GetCustomAttributes(typeof(IndexAttribute), false)[0]).IndexPosition);
                    _indexes = new List<RWItem>();
                    
                    foreach (var info in indexesInfo)
                    {
                        _indexes.Add((RWItem)info.GetValue(this, null));
                    }
                }
                return _indexes;
            }
        }

        public IEnumerable<RWItem> Columns
        {
            get
            {
                if (_columns == null)
                {
                    // Every RWItem-typed property without IndexAttribute counts as a column;
                    // GetProperties returns them in no guaranteed order.
                    var columnsInfo = GetType().GetProperties().Where(p => p.GetCustomAttributes(typeof(IndexAttribute), true).Length == 0 && typeof(RWItem).IsAssignableFrom(p.PropertyType));

                    _columns = new List<RWItem>();

                    foreach (var info in columnsInfo)
                    {
                        _columns.Add((RWItem)info.GetValue(this, null));
                    }
                }
                return _columns;
            }
        }

        /// <summary>
        /// Built once from the index values present at the first call; later changes to those
        /// values, including those made by SetIndexes, do not update it.
        /// </summary>
        private List<uint> _indexesList;

        public IEnumerable<uint> GetIndexes()
        {
            if (_indexesList == null)
            {
                _indexesList = new List<uint>();
                foreach (var item in Indexes)
                {
                    // A string index is written as its length and then one component per ASCII
                    // byte, so indexes "AB" and 3 give [2, 65, 66, 3]. A null Value matches
                    // neither branch and throws NotImplementedException.
                    if (item.Value is string) //RWItem<string>
                    {
                        _indexesList.Add(Convert.ToUInt32((item.Value as string).Length));
                        var strbyte = System.Text.Encoding.ASCII.GetBytes((string)item.Value);
                        for (int i = 0; i < strbyte.Length; i++)
                            _indexesList.Add(Convert.ToUInt32(strbyte[i]));
                    }
                    else if (item.Value is int) //RWItem<int>
                    {
                        // Negative ints wrap around, e.g. -1 becomes 4294967295.
                        _indexesList.Add(unchecked((uint)(int)item.Value));
                    }
                    else
                        throw new NotImplementedException("File: " + new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileLineNumber());
                }
            }
            return _indexesList;
        }

        public Oid GetIndexesOid()
        {
            return new Oid(GetIndexes().ToArray());
        }

        /// <summary>
        /// Returns false when oid is not under RootTableEntryOid. A suffix too short for the
        /// indexes throws IndexOutOfRangeException, and extra components are ignored. An int
        /// component above int.MaxValue throws OverflowException.
        /// </summary>
        public bool SetIndexes(Oid oid)
        {
            var self_oid = new Oid(RootTableEntryOid);
            if (!self_oid.IsRootOf(oid))
                return false;
            var oidIdxs_arr = (((Oid)oid.Clone()) - self_oid).ToArray();
            uint valStrSize;
            // Starts at 1 because element 0 of the suffix is the column number. For a string index
            // followed by an int index, the suffix [3, 2, 65, 66, 7] sets "AB" and 7.
            uint i = 1;
            foreach (var item in Indexes)
            {
                if (item is RWItem<string>) //RWItem<string>
                {
                    valStrSize = oidIdxs_arr[i++];
                    (item as RWItem<string>).Value = Encoding.ASCII.GetString(oidIdxs_arr.Skip((int)i).Take((int)valStrSize).Select(x => (byte)x).ToArray());
                    i += valStrSize;
                }
                else if (item is RWItem<int>) //RWItem<int>
                    (item as RWItem<int>).Value = Convert.ToInt32(oidIdxs_arr[i++]);
                else
                    throw new NotImplementedException("File: " + new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileLineNumber());
            }
            return true;
        }

        /// <summary>
        /// True only for RootTableEntryOid, then the last component of some column's Oid, then
        /// exactly the GetIndexes values. For example, root.3.5.2 matches a row with a column
        /// ending in 3 and indexes [5, 2]; a null oid gives false.
        /// </summary>
        public bool ContainRWItem(Oid oid)
        {
            if (oid == null)
                return false;
            if (RootTableEntryOid.IsRootOf(oid))
            {
                var oidIdxs_arr = (oid - RootTableEntryOid).ToArray();

                if (oidIdxs_arr.Length > 0 && Columns.Any(x => x.Oid != null && x.Oid.Last() == oidIdxs_arr[0])
                    && GetIndexes().Count() == (oidIdxs_arr.Length - 1))// -1 preto, lebo neberiem do uvahy [0] ako index, lebo Column tú číslicu nemá vo svojom Oid
                {
                    for (int i = 1; i < oidIdxs_arr.Length; i++)
                    {
                        if (oidIdxs_arr[i] != GetIndexes().ElementAt(i - 1))
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// idxs must hold the full OID including RootTableEntryOid, not just the column and index
        /// suffix.
        /// </summary>
        public bool ContainRWItem(uint[] idxs)
        {
            return ContainRWItem(new Oid(idxs));
        }

        public Oid RootTableEntryOid { get; set; }
    }
}
