/*
 * MultiEnum pairs an enum value with a name, and MultiEnums keeps an ordered list of them. The
 * list can be cloned, compared, and written to and read from a "[TypeName]:Value:Value" string.
 * Entries built from an enum array are named "1", "2", and so on by position, while Parse leaves
 * names null. Equals matches entries by name when both sides are fully named and by position
 * otherwise. Clones copy every entry, so adding to or removing from the copy's list leaves the
 * source list unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace IXNEREN.Simuland4.Devices
{
    [Serializable]
    public class MultiEnum : ICloneable
    {
        public Enum Value { get;set; }
        public string Name { get; set; }

        public object Clone()
        {
            // A shallow copy: the clone shares its Value and Name references with the source.
            return MemberwiseClone();
        }
    }

    [Serializable]
    public class MultiEnums : ICloneable
    {
        private List<MultiEnum> _enums = new List<MultiEnum>();

        public MultiEnums()
        {

        }

        public MultiEnums(System.Enum[] enumArray)
        {


                for (int i = 0; i < enumArray.Length; ++i)
                {
                    // Names are one-based, so the third element gets Name "3".
                    var e = new MultiEnum() { Value = enumArray[i], Name = $"{i+1}" };
                    _enums.Add(e);
                }

         
        }

        public MultiEnums(MultiEnums multiEnums)
        {
            for (int i = 0; i < multiEnums.Count; ++i)
            {
                MultiEnum me = (MultiEnum)multiEnums[i].Clone();
                _enums.Add(me);
            }
        }

        public List<MultiEnum> Enums
        {
            get => _enums;
            // The setter stores the caller's list itself, so later changes to that list show
            // through here.
            set => _enums = value;
        }

        public MultiEnum this[int idx] { get => _enums[idx]; }

        public int Count { get => _enums.Count; }

        public override bool Equals(object comparedObject)
        {
            var comparedEnum = comparedObject as MultiEnums;

            if (comparedEnum != null)
            {


                try
                {

                    if (comparedEnum.Count != Count)
                    {
                        return false;
                    }
                    // When every name on both sides is non-blank, both lists are sorted by Name
                    // and their values are compared pairwise. The sort is a string order in which
                    // "10" comes before "2", but both sides use it, so same-named entries still
                    // line up. SequenceEqual calls only the comparer's Equals.
                    if (Enums.All(mn => !string.IsNullOrWhiteSpace(mn.Name)) && comparedEnum.Enums.All(mn => !string.IsNullOrWhiteSpace(mn.Name)))
                    {

                        if (!Enums
                            .OrderBy(mn => mn.Name)
                            .SequenceEqual(comparedEnum.Enums
                                .OrderBy(mn => mn.Name), new MultiEnumComparer()))
                        {
                            return false;
                        }

                    }
                    else
                    {
                        // A blank name on either side, as in Parse output, switches to comparing
                        // values index by index.
                        for (int i = 0; i < comparedEnum.Count; ++i)
                        {
                            if (!object.Equals(this[i].Value, comparedEnum[i].Value))
                            {
                                return false;
                            }
                        }
                    }


                }
                catch (Exception )
                {

                    // Any exception while comparing, such as a null Value reaching the comparer,
                    // counts as not equal.
                    return false;
                }
                return true;
            }
            return false;


        }

        public object Clone()
        {
            return new MultiEnums(this);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // Prefix is the enum type's full name in brackets; an empty set yields an empty string. Example:
            // "[Ns.Color]:Red:Blue".
            if (Count == 0)
            {
                return string.Empty;
            }
            // The prefix takes its type from the first value only.
            sb.AppendFormat("[{0}]:", this[0].Value.GetType().FullName);

            for (int i = 0; i < Count; ++i)
            {
                if (i > 0)
                {
                    sb.Append(":");
                }
                sb.AppendFormat("{0}", this[i].Value);
            }
            return sb.ToString();
        }


        public static MultiEnums Parse(string text)
        {
            var me = new MultiEnums();
            if (string.IsNullOrEmpty(text))
            {
                return me;
            }

            string[] tstrs = text.Split(':');

            // Strips the brackets to recover the type name; Type.GetType returns null for types
            // outside the calling assembly or mscorlib unless the name is assembly-qualified,
            // so the loaded assemblies are searched next.
            var typeName = tstrs[0].Substring(1, tstrs[0].Length - 2);
            // If no loaded assembly defines the type, t stays null and Enum.Parse below throws.
            var t = Type.GetType(typeName) ?? AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(typeName))
                .FirstOrDefault(x => x != null);

            for (int i = 1; i < tstrs.Length; ++i)
            {
                // Parsed entries get no Name, which steers Equals to positional comparison.
                var m = new MultiEnum() { Value = (System.Enum)Enum.Parse(t, tstrs[i]) };
                me._enums.Add(m);
            }

            return me;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class MultiEnumComparer : IEqualityComparer<MultiEnum>
    {
        public bool Equals(MultiEnum first, MultiEnum second)
        {
            // Compares Value only; names are ignored.
            return first.Value.Equals(second.Value);
        }

        public int GetHashCode(MultiEnum obj)
        {
            return obj.GetHashCode();
        }
    }
}
