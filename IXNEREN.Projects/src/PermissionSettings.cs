/*
 * Reads a permission file and answers, for one user and product type, whether all access is
 * allowed and what read/write rights the user has in each section. Parse stores two kinds of data:
 * allow/deny flag lines, bare or listing user names, which are written by reflection into private
 * fields named after the flag word; and List, which maps each [section] header to its name=rights
 * rows. AllowAll combines the flags through the Filtered* properties, and these cache their result
 * on first read. Parse must therefore run, and FilteredUsername be set, before AllowAll or DenyAll
 * is read.
 */
using IXNEREN.Share.Classes;
using ShareIxneren.Devices;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Projects
{
    public class PermissionSettings
    {
        // Settings
        private bool? _allowAllSwitchParam;
        /// <summary>
        /// ReadLineContains sets bare-flag fields like this one to true by reflection when a line
        /// holds the flag word without '='. Each field name must stay _ plus the flag word plus
        /// Param; otherwise GetField returns null and the call throws NullReferenceException.
        /// </summary>
        private bool? _allowAllControlUnitParam;
        private bool? _allowAllMiosParam;

        /// <summary>
        /// Null means no bare denyAll line was read. The getters test only HasValue, because this
        /// class never stores false here.
        /// </summary>
        private bool? _denyAllParam;
        private bool? _denyAllSwitchParam;
        private bool? _denyAllControlUnitParam;
        private bool? _denyAllMiosParam;


        // Filtered
        private bool? _filteredAllowAll;
        /// <summary>
        /// Result caches for the Filtered* getters. They are filled on first read and never reset,
        /// not by Parse and not by a new FilteredUsername.
        /// </summary>
        private int? _filteredAllowAllSwitch;
        private int? _filteredAllowAllControlUnits;
        private int? _filteredAllowAllMios;


        /// <summary>
        /// A plain bool starting at true, so with no allowAll or denyAll lines at all, every user
        /// is allowed.
        /// </summary>
        private bool _allowAllParam = true;
        /// <summary>
        /// Per-user flag lists, keyed by the trimmed names from the file. ReadLineContains finds
        /// each one by the name _ plus flag word plus ByUser and only ever stores true, so only
        /// whether a name is present matters.
        /// </summary>
        private Dictionary<string, bool> _allowAllByUser = new Dictionary<string, bool>();
        private Dictionary<string, bool> _allowAllSwitchByUser = new Dictionary<string, bool>();
        private Dictionary<string, bool> _allowAllControlUnitByUser = new Dictionary<string, bool>();
        private Dictionary<string, bool> _allowAllMiosByUser = new Dictionary<string, bool>();

        /// <summary>
        /// Every Filtered* getter checks the deny list before the allow list, so a name found in
        /// both is denied.
        /// </summary>
        private Dictionary<string, bool> _denyAllByUser = new Dictionary<string, bool>();
        private Dictionary<string, bool> _denyAllSwitchByUser = new Dictionary<string, bool>();
        private Dictionary<string, bool> _denyAllControlUnitByUser = new Dictionary<string, bool>();
        private Dictionary<string, bool> _denyAllMiosByUser = new Dictionary<string, bool>();


        private bool _AllowAll = true;

        public PermissionSettings()
        {
            List = new Dictionary<string, List<UserPermission>>();
            FilteredUsername = string.Empty;
            ProductType = ProductType.Unknown;
        }

        /// <summary>
        /// Reads the file in one pass. Each line is first tested against the eight flag words and
        /// is consumed by the first match. Otherwise, a line holding both [ and ] opens a section,
        /// and the name=rights rows that follow go into List under that name. Other lines outside a
        /// section are ignored. Nothing is cleared beforehand, so a second call adds to the results
        /// of the first.
        /// </summary>
        public void Parse(string path)
        {
            using (var stream = new PositionStreamReader(path))
            {
                string line;
                while ((line = stream.ReadLine()) != null)
                {
                    // A comment is recognised only when # is the first character; an indented #
                    // line is processed like any other line.
                    if (line.StartsWith("#"))
                        continue;
                    try
                    {
                        // A match consumes the line, so a flag line is never also read as a
                        // section header.
                        if (ReadLineContains(line, "allowAll"))
                            continue;

                        if (ReadLineContains(line, "allowAllSwitch"))
                            continue;

                        if (ReadLineContains(line, "allowAllControlUnit"))
                            continue;

                        if (ReadLineContains(line, "allowAllMios"))
                            continue;

                        if (ReadLineContains(line, "denyAll"))
                            continue;

                        if (ReadLineContains(line, "denyAllSwitch"))
                            continue;

                        if (ReadLineContains(line, "denyAllControlUnit"))
                            continue;

                        if (ReadLineContains(line, "denyAllMios"))
                            continue;

                    }
                    catch (InvalidParseException ex)
                    {
                        // SplitRow throws without a line number, so the number is filled in from
                        // the reader here.
                        ex.LineNumber = stream.LineNumber;
                        throw ex;
                    }

                    if (line.Contains("[") && line.Contains("]"))
                    {
                        // The inner loop reads the next header itself. Going back to the outer
                        // while would read past that header, so nextSection repeats this block
                        // with line already holding the new header.
                        bool nextSection;
                        do
                        {
                            nextSection = false;
                            int startOfKeyName = line.IndexOf("[");
                            int endOfKeyName = line.IndexOf("]");
                            // Takes the text between the first [ and the first ]. For "[Main]" the
                            // indexes are 0 and 5, so Substring(1, 4) gives "Main". If ] comes
                            // before [, the length is negative and Substring throws
                            // ArgumentOutOfRangeException.
                            string key = line.Substring(startOfKeyName + 1, endOfKeyName - startOfKeyName - 1);

                            // End of file, or a blank or whitespace-only line, closes the section.
                            // Rows inside a section are never tested for flag words.
                            while ((line = stream.ReadLine()) != null && !string.IsNullOrWhiteSpace(line))
                            {
                                if (line.StartsWith("#"))
                                    continue;

                                if (line.Contains("[") && line.Contains("]"))
                                {
                                    nextSection = true;
                                    break;
                                }

                                // A lone [ or ] is rejected rather than kept as part of a user
                                // name.
                                if (line.Contains("[") || line.Contains("]"))
                                {
                                    throw new InvalidParseException($"Invalid key name: \"{line}\"")
                                    {
                                        LineNumber = stream.LineNumber
                                    };
                                }

                                // This check is needed because SplitRow assumes an '=' is present.
                                if (!line.Contains("="))
                                {
                                    throw new InvalidParseException("Row doesn't contain operator =")
                                    {
                                        LineNumber = stream.LineNumber
                                    };
                                }

                                try
                                {
                                    var res = SplitRow(line);
                                    var keys = res.Key;
                                    var value = res.Value;

                                    foreach (var item in keys)
                                    {
                                        // Each listed name gets its own entry, starting with no
                                        // rights. The right side is searched for a lowercase r and
                                        // w anywhere: " rw" grants both, "r" grants read only, and
                                        // "R" or an empty right side grants neither.
                                        var up = new UserPermission(item.Trim(), false, false);
                                        if (value.Contains("r"))
                                            up.CanRead = true;
                                        if (value.Contains("w"))
                                            up.CanWrite = true;

                                        // A section enters List only with its first row, so a
                                        // header with no rows leaves no key. A name repeated
                                        // within a section adds a second entry.
                                        if (!List.ContainsKey(key))
                                            List[key] = new List<UserPermission>();
                                        List[key].Add(up);
                                    }
                                }
                                catch (InvalidParseException ex)
                                {
                                    ex.LineNumber = stream.LineNumber;
                                    throw ex;
                                }
                            }
                        } while (nextSection);
                    }
                }
            }
        }

        /// <summary>
        /// Lowercases both the line and the flag word and tests them with ContainsWord. With an
        /// '=', each name on the left is stored as true in the ByUser dictionary and the right side
        /// is not used. Without one, the Param field is set to true. Both fields are found by
        /// reflection from attributName, so it must match their case exactly: "denyAll" reaches
        /// _denyAllByUser and _denyAllParam.
        /// </summary>
        private bool ReadLineContains(string line, string attributName)
        {
            if (line.ToLower().ContainsWord(attributName.ToLower()))
            {
                if (line.Contains('='))
                {
                    var dict = (Dictionary<string,bool>) typeof(PermissionSettings).GetField($"_{attributName}ByUser", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(this);
                    var tpl = SplitRow(line);
                    foreach (var item in tpl.Key)
                    {
                        dict[item] = true;
                    }
                }
                else
                {
                    typeof(PermissionSettings).GetField($"_{attributName}Param", System.Reflection.BindingFlags.Instance| System.Reflection.BindingFlags.NonPublic).SetValue(this,true);                    
                }
                return true;
            }
            return false;
        }


        /// <summary>
        /// Splits at the first '='. The left side is cut at commas and each name is trimmed; the
        /// right side is returned unchanged, so "admin, guest = rw" gives ["admin", "guest"] and "
        /// rw". With no '=', IndexOf returns -1 and Substring throws. A blank left side raises
        /// InvalidParseException without a line number.
        /// </summary>
        private KeyValuePair<IEnumerable<string>, string> SplitRow(string input)
        {
            int indexOfEq = input.IndexOf('=');

            if (string.IsNullOrWhiteSpace(input.Substring(0, indexOfEq)))
                throw new InvalidParseException("Row doesn't contain left side (username or groupname)");

            var leftSide = input.Substring(0, indexOfEq);
            var rightSide = input.Substring(indexOfEq + 1);
            return new KeyValuePair<IEnumerable<string>, string>(leftSide.Split(',').Select(x => x.Trim()).ToArray(), rightSide);
        }

        /// <summary>
        /// A product-specific flag for the filtered user wins, then the user's own general flag,
        /// then a product-specific flag line without users. When none is set, the general
        /// allow/deny result applies.
        /// </summary>
        public bool AllowAll
        {
            get
            {
                switch (ProductType)
                {
                    case ProductType.Switch:
                        return FilteredAllowAllSwitch ?? FilteredAllowAll;
                    case ProductType.ControlUnits:
                        return FilteredAllowAllControlUnits ?? FilteredAllowAll;
                    case ProductType.Mios:
                        return FilteredAllowAllMios ?? FilteredAllowAll;

                    // Unknown and any other product type use the general flags alone.
                    default:
                        return FilteredAllowAll;
                }
            }
            set
            {
                _AllowAll = value;
            }
        }

        /// <summary>
        /// Always the negation of AllowAll, so it follows the same precedence and caching.
        /// </summary>
        public bool DenyAll
        {
            get
            {
                return !AllowAll;
            }

            private set
            {
                AllowAll = !value;
            }
        }

        private bool? AllowAllSwitch { get; set; }

        private bool? AllowAllControlUnit { get; set; }

        private bool? AllowAllMios { get; set; }





        /// <summary>
        /// Maps each section name to the rows parsed under it, in file order.
        /// </summary>
        public Dictionary<string, List<UserPermission>> List { get; set; }

        /// <summary>
        /// Rebuilt on every read. It keeps the sections that list FilteredUsername, matched
        /// case-sensitively, and maps each to the first matching row, so a name repeated in a
        /// section gets the rights of its first entry.
        /// </summary>
        public Dictionary<string, UserPermission> FilteredList
        {
            get
            {
                return List
                    .Where(x => x.Value.Select(y => y.Username).Any(y => string.Equals(y, FilteredUsername)))
                    .ToDictionary(k => k.Key, v => v.Value.First(x => string.Equals(x.Username, FilteredUsername)));
            }
        }

        /// <summary>
        /// Checks, in order, the user's denyAll entry, the user's allowAll entry, a bare denyAll
        /// line, and then _allowAllParam. For example, with the lines "denyAll" and "allowAll =
        /// admin", admin gets true and every other user gets false.
        /// </summary>
        private bool FilteredAllowAll
        {
            get
            {
                if (!_filteredAllowAll.HasValue)
                {
                    if (_denyAllByUser.ContainsKey(FilteredUsername))
                    {
                        _filteredAllowAll = !_denyAllByUser[FilteredUsername];
                    }
                    else
                    if (_allowAllByUser.ContainsKey(FilteredUsername))
                    {
                        _filteredAllowAll = _allowAllByUser[FilteredUsername];
                    }
                    else
                    if (_denyAllParam.HasValue)
                    {
                        _filteredAllowAll = !_denyAllParam.Value;
                    }
                    else
                    {
                        _filteredAllowAll = _allowAllParam;
                    }
                }
                return _filteredAllowAll.Value;
            }
        }

        /// <summary>
        /// The cache holds -1 for denied, 1 for allowed and 0 for no entry. Null in the int?
        /// field means not yet computed, so 0 is needed to cache "unset". An unset value returns
        /// null so AllowAll falls back to the general result. A flag line without users counts
        /// only for a user with no allowAll or denyAll entry of their own, deny before allow.
        /// </summary>
        private bool? FilteredAllowAllSwitch
        {
            get
            {
                if (!_filteredAllowAllSwitch.HasValue)
                {
                    if (_denyAllSwitchByUser.ContainsKey(FilteredUsername))
                    {
                        _filteredAllowAllSwitch = _denyAllSwitchByUser[FilteredUsername] ? -1 : 1;
                    }
                    else
                    if (_allowAllSwitchByUser.ContainsKey(FilteredUsername))
                    {
                        _filteredAllowAllSwitch = _allowAllSwitchByUser[FilteredUsername] ? 1 : -1;
                    }
                    else
                    if (!_denyAllByUser.ContainsKey(FilteredUsername) && !_allowAllByUser.ContainsKey(FilteredUsername)
                        && (_denyAllSwitchParam.HasValue || _allowAllSwitchParam.HasValue))
                    {
                        // Example: with "allowAll = admin" and a bare "denyAllSwitch", admin has a
                        // general entry, so this branch is skipped. The getter caches 0 and
                        // returns null, and AllowAll falls back to true.
                        _filteredAllowAllSwitch = _denyAllSwitchParam.HasValue ? -1 : 1;
                    }
                    else
                    {
                        _filteredAllowAllSwitch = 0;
                    }
                }

                return _filteredAllowAllSwitch == -1 ? false : (_filteredAllowAllSwitch == 1 ? true : (bool?)null);
            }
        }


        /// <summary>
        /// Uses the same -1/1/0 cache and precedence as FilteredAllowAllSwitch, read from the
        /// ControlUnit lists and flags.
        /// </summary>
        private bool? FilteredAllowAllControlUnits
        {
            get
            {
                if (!_filteredAllowAllControlUnits.HasValue)
                {
                    if (_denyAllControlUnitByUser.ContainsKey(FilteredUsername))
                    {
                        _filteredAllowAllControlUnits = _denyAllControlUnitByUser[FilteredUsername] ? -1 : 1;
                    }
                    else
                    if (_allowAllControlUnitByUser.ContainsKey(FilteredUsername))
                    {
                        _filteredAllowAllControlUnits = _allowAllControlUnitByUser[FilteredUsername] ? 1 : -1;
                    }
                    else
                    if (!_denyAllByUser.ContainsKey(FilteredUsername) && !_allowAllByUser.ContainsKey(FilteredUsername)
                        && (_denyAllControlUnitParam.HasValue || _allowAllControlUnitParam.HasValue))
                    {
                        _filteredAllowAllControlUnits = _denyAllControlUnitParam.HasValue ? -1 : 1;
                    }
                    else
                    {
                        _filteredAllowAllControlUnits = 0;
                    }
                }

                return _filteredAllowAllControlUnits == -1 ? false : (_filteredAllowAllControlUnits == 1 ? true : (bool?)null);
            }
        }


        /// <summary>
        /// Mirrors FilteredAllowAllControlUnits, using the Mios lists and flags.
        /// </summary>
        private bool? FilteredAllowAllMios
        {
            get
            {
                if (!_filteredAllowAllMios.HasValue)
                {
                    if (_denyAllMiosByUser.ContainsKey(FilteredUsername))
                    {
                        _filteredAllowAllMios = _denyAllMiosByUser[FilteredUsername] ? -1 : 1;
                    }
                    else
                    if (_allowAllMiosByUser.ContainsKey(FilteredUsername))
                    {
                        _filteredAllowAllMios = _allowAllMiosByUser[FilteredUsername] ? 1 : -1;
                    }
                    else
                    if (!_denyAllByUser.ContainsKey(FilteredUsername) && !_allowAllByUser.ContainsKey(FilteredUsername)
                        && (_denyAllMiosParam.HasValue || _allowAllMiosParam.HasValue))
                    {
                        _filteredAllowAllMios = _denyAllMiosParam.HasValue ? -1 : 1;
                    }
                    else
                    {
                        _filteredAllowAllMios = 0;
                    }
                }

                return _filteredAllowAllMios == -1 ? false : (_filteredAllowAllMios == 1 ? true : (bool?)null);
            }
        }

        /// <summary>
        /// Compared case-sensitively with the trimmed names from the file. Set it before the first
        /// read of AllowAll, because that result is cached.
        /// </summary>
        public string FilteredUsername { get; set; }

        /// <summary>
        /// Read on every AllowAll access, with a separate cache per product, so a change here takes
        /// effect at once.
        /// </summary>
        public ProductType ProductType { get; set; }
    }
}
