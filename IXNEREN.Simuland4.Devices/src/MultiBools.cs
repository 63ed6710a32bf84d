/*
 * Keeps an ordered list of flag entries, each with a value and a name, and can copy, compare,
 * print and parse the list. The constructors name entries by 1-based position. Names builds a
 * colon-joined string of the names and caches it in a field, which its setter clears. ToString
 * prints the values as 1 and 0, and Parse reads that form back into a new list whose entries have
 * no names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace IXNEREN.Simuland4.Devices
{
    [Serializable]
    public class MultiBool : ICloneable
    {
        public bool Value { get; set; }
        public string Name { get; set; }


        /// <summary>
        /// Both members are a bool and a string, so a member-wise copy is enough for the copy to
        /// change on its own.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

    }

    /// <summary>
    /// An ordered list of named flags; ToString gives values like "1:0:1", and Names gives "1:2:3"
    /// unless renamed.
    /// </summary>
    [Serializable]
    public class MultiBools : ICloneable
    {
        private List<MultiBool> Bools = new List<MultiBool>();
        private string _Names;

        /// <summary>
        /// Leaves the list empty; Parse fills it through the private field.
        /// </summary>
        protected MultiBools() { }

        /// <summary>
        /// A count of zero or less gives an empty list.
        /// </summary>
        public MultiBools(int cnt, bool b)
        {
            for (int i = 0; i < cnt; ++i)
            {
                MultiBool mb = new MultiBool();
                mb.Value = b;
                mb.Name = string.Format("{0}", i + 1);
                Bools.Add(mb);
            }
        }

        public MultiBools(bool[] bb)
        {
            for (int i = 0; i < bb.Length; ++i)
            {
                MultiBool mb = new MultiBool();
                mb.Value = bb[i];
                mb.Name = string.Format("{0}", i + 1);
                Bools.Add(mb);
            }
        }

        /// <summary>
        /// Clones every entry, so later changes to either list's values or names do not reach the
        /// other. The cached names string is not copied and is rebuilt on first read.
        /// </summary>
        public MultiBools(MultiBools mbs)
        {
            for (int i = 0; i < mbs.Count ; ++i)
            {
                MultiBool mb = (MultiBool) mbs[i].Clone();
                Bools.Add(mb);
            }
        }

        /// <summary>
        /// Returns the live entry. Renaming it here leaves any cached Names string as it was; only
        /// the Names setter resets the cache.
        /// </summary>
        public MultiBool this[int idx] { get => Bools[idx]; }

        public int Count { get => Bools.Count; }

        /// <summary>
        /// The joined names are cached on first read; the setter clears the cache so the next read
        /// rebuilds it.
        /// </summary>
        public string Names
        {
            get
            {
                // An empty list joins to an empty string, so it is rebuilt on every read and never
                // stays cached.
                if (string.IsNullOrEmpty(_Names))
                {
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < Count; ++i)
                    {
                        if (i > 0)
                        {
                            sb.Append(":");
                        }
                        // A null Name formats as empty. A parsed three-entry list therefore reads
                        // as "::" until Names is set.
                        sb.AppendFormat("{0}", this[i].Name);
                    }
                    _Names = sb.ToString();
                }
                return _Names;
            }
            set
            {
                int i = 0;

                // Extra names beyond Count are ignored, and missing ones keep their old names.
                foreach (string n in value.Split(':'))
                {
                    if (i < Count)
                    {
                        this[i++].Name = n;
                    }
                }
                _Names = null;

            }
        }


        public override bool Equals(object obj)
        {
            if (!(obj is MultiBools))
            {
                return false;
            }

            MultiBools o = (MultiBools)obj;
            // Lists of different lengths are unequal; names are not compared.
            if (Count != o.Count)
            {
                return false;
            }
            for (int i = 0; i < o.Count; ++i)
            {
                if (this[i].Value != o[i].Value)
                {
                    return false;
                }
            }

            return true;
        }

        public object Clone()
        {
            return new MultiBools(this);   
        }


        /// <summary>
        /// Values only, e.g. true, false, true gives "1:0:1". Parse turns that back into the same
        /// values.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < Count; ++i)
            {
                if (i > 0)
                {
                    sb.Append(":");
                }
                sb.AppendFormat("{0}", (this[i].Value) ? "1" : "0");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Any token containing '0' is false and anything else, empty included, is true. Names stay
        /// null until Names is set.
        /// </summary>
        public static MultiBools Parse(string s)
        {
            MultiBools b = new MultiBools();

            string[] bstrs = s.Split(':');

            for (int i = 0; i < bstrs.Length ; ++i)
            {
                MultiBool bb = new MultiBool();
                // For example, "1:0:1" gives true, false, true, and "10" gives false because it
                // contains '0'.
                bb.Value = bstrs[i].Contains('0') ? false : true;
                b.Bools.Add(bb);
            }
            return b;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
