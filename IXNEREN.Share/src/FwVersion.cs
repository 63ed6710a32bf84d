using System;
using System.Collections.Generic;
using System.Linq;
using DeviceGenerator;

namespace IXNEREN.Share
{
    /// <summary>
    /// A firmware version as numerals, e.g. "2.42.23" is {2, 42, 23}. ToString gives the dotted
    /// numerals without the RC mark.
    /// </summary>
    public class FwVersion : IFirmwareVersion
    {
        /// <summary>
        /// Dotted text such as "69.0" or "3.45.67RC1": each part gives its leading digits; a part
        /// with "RC" in it marks a release candidate; parts without digits are left out.
        /// </summary>
        public FwVersion(string version)
        {
            var numerals = new List<int>();
            foreach (var part in (version ?? string.Empty).Split('.'))
            {
                var digits = new string(part.Trim().TakeWhile(char.IsDigit).ToArray());
                if (digits.Length > 0)
                    numerals.Add(int.Parse(digits));
                if (part.IndexOf("RC", StringComparison.OrdinalIgnoreCase) >= 0)
                    IsRCVersion = true;
            }
            VersionNumerals = numerals.ToArray();
        }

        public FwVersion(int[] versionNumerals) : this(versionNumerals, false)
        {
        }

        public FwVersion(int[] versionNumerals, bool isRCVersion)
        {
            VersionNumerals = versionNumerals;
            IsRCVersion = isRCVersion;
        }

        public FwVersion(int version) : this(new[] { version })
        {
        }

        public int[] VersionNumerals { get; private set; }
        public bool IsLatestFound { get; set; }
        public bool IsRCVersion { get; private set; }

        public override string ToString() => string.Join(".", VersionNumerals);
    }

    /// <summary>
    /// One firmware file is one firmware: equal when of the same type and the same file path.
    /// </summary>
    public class FwComparer : IEqualityComparer<FwBase>
    {
        public bool Equals(FwBase x, FwBase y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;
            return x.GetType() == y.GetType()
                && string.Equals(x.File?.FullName, y.File?.FullName, StringComparison.OrdinalIgnoreCase);
        }

        public int GetHashCode(FwBase obj)
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(obj.File?.FullName ?? string.Empty);
        }
    }

    /// <summary>
    /// Orders firmware by version ascending: numeral by numeral, a missing numeral counting as 0,
    /// and a release candidate before the release of the same numerals.
    /// </summary>
    public class FwVersionComparer : IComparer<FwBase>
    {
        public static FwVersionComparer Default { get; } = new FwVersionComparer();

        public int Compare(FwBase x, FwBase y)
        {
            var a = x.Version.VersionNumerals;
            var b = y.Version.VersionNumerals;
            for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
            {
                int c = FwVersionPositionalComparer.At(a, i).CompareTo(FwVersionPositionalComparer.At(b, i));
                if (c != 0) return c;
            }
            return y.Version.IsRCVersion.CompareTo(x.Version.IsRCVersion);
        }
    }

    /// <summary>
    /// Compares one position of two versions: major [0], build [1], image [2]; a missing numeral
    /// counts as 0. Each method returns -1, 0 or 1. The positions are the same for every project.
    /// </summary>
    public class FwVersionPositionalComparer
    {
        public static FwVersionPositionalComparer Default { get; } = new FwVersionPositionalComparer();

        internal static int At(int[] numerals, int position) => position < numerals.Length ? numerals[position] : 0;

        static int ComparePosition(FwVersion a, FwVersion b, int position) =>
            Math.Sign(At(a.VersionNumerals, position).CompareTo(At(b.VersionNumerals, position)));

        public int CompareMajorVersion(FwVersion a, FwVersion b, E_Projects project) => ComparePosition(a, b, 0);

        public int CompareBuildVersion(FwVersion a, FwVersion b) => ComparePosition(a, b, 1);

        public int CompareImageVersion(FwVersion a, FwVersion b) => ComparePosition(a, b, 2);
    }
}
