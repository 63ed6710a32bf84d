/*
 * Holds one command-line option: its aliases, prefix style, kind, whether it is set, and the
 * values collected for it. A parser finds the Arg by alias, records that alias with
 * AddAliasMatchedWith, then calls FlagArgMatched or OptionWithValuesMatched to mark it set. Plain
 * tokens after an option go to OptionAddFoundValue, which stops storing once the maxValueCount cap
 * is reached. ArgConsts supplies the alias and prefix strings used when looking options up by
 * name.
 */
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Share
{
    public class Arg
    {
        /// <summary>
        /// Upper limit on stored values; with the default of 0, every value offered is dropped.
        /// </summary>
        private readonly int _maxValueCount;
        private readonly string[] _aliases;
        private readonly PrefixType _prefixType;
        private readonly ArgType _argType;
        /// <summary>
        /// Starts as isSetByDefault and becomes true once matched; nothing in this class sets it
        /// back to false.
        /// </summary>
        private bool _isSet;
        private readonly bool _ignoreInAppTitle;
        public string[] Aliases
        {
            get
            {
                return _aliases;
            }
        }
        public string AliasMatchedWith
        {
            get
            {
                return _aliasMatchedWith;
            }
        }
        public PrefixType PrefixType
        {
            get
            {
                return _prefixType;
            }
        }
        public ArgType ArgType
        {
            get
            {
                return _argType;
            }
        }
        public bool IsSet
        {
            get
            {
                return _isSet;
            }
        }
        public bool IgnoreInAppTitle
        {
            get
            {
                return _ignoreInAppTitle;
            }
        }
        /// <summary>
        /// Empty until a match is recorded, then holds only the latest alias, since each call
        /// overwrites it.
        /// </summary>
        private string _aliasMatchedWith = string.Empty;
        /// <summary>
        /// Values in the order they arrived, never more than _maxValueCount of them.
        /// </summary>
        private readonly List<string> _values = new List<string>();
        public Arg(string alias, PrefixType prefix, ArgType argType, bool isSetByDefault = false, int maxValueCount = 0, bool ignoreInAppTitle = false)
        {
            _aliases = new string[] { alias };
            _prefixType = prefix;
            _argType = argType;
            _isSet = isSetByDefault;
            _maxValueCount = maxValueCount;
            _ignoreInAppTitle = ignoreInAppTitle;
        }
        /// <summary>
        /// The array reference is stored as given, so later changes to the caller's array show
        /// through Aliases.
        /// </summary>
        public Arg(string[] aliases, PrefixType prefix, ArgType argType, bool isSetByDefault = false, int maxValueCount = 0, bool ignoreInAppTitle = false)
        {
            _aliases = aliases;
            _prefixType = prefix;
            _argType = argType;
            _isSet = isSetByDefault;
            _maxValueCount = maxValueCount;
            _ignoreInAppTitle = ignoreInAppTitle;
        }

        public void AddAliasMatchedWith(string matchedWith)
        {
            _aliasMatchedWith = matchedWith;
        }
        public void OptionAddFoundValue(string value)
        {
            // Drops a value when adding it would pass the cap: with a cap of 1, the first value
            // goes in (0 + 1 > 1 is false) and the second is ignored (1 + 1 > 1).
            if (_values.Count + 1 > _maxValueCount)
                return;

            _values.Add(value);
        }
        /// <summary>
        /// Only marks the option as set; values from an earlier match stay in _values.
        /// </summary>
        public void OptionWithValuesMatched()
        {
            _isSet = true;
        }
        public void FlagArgMatched()
        {
            _isSet = true;
        }
        /// <summary>
        /// Returns the internal list itself, so a caller that edits it changes this Arg's values.
        /// </summary>
        public List<string> GetValues()
        {
            return _values;
        }
        public override string ToString()
        {
            // FirstOrDefault yields null for an empty alias array, which becomes an empty string
            // here.
            return _aliases.FirstOrDefault() ?? "";
        }
    }

    public class ArgConsts
    {
        public const string STR_DASH = "-";
        public const string STR_DASH_DASH = "--";
        public const string STR_SPACE = " ";
        public const string USERNAME_SHORT = "u";
        public const string USERNAME_LONG = "username";
        public const string PASSWORD_SHORT = "p";
        public const string PASSWORD_LONG = "password";
        public const string PROJECT = "project";
        public const string DO_BACKUP = "doBackup";
        public const string ALLOW_MACB_WD = "allowMacbWd";
        public const string PARALLEL_UPGRADE = "pUpgrade";
        public const string OFFLINE_LLDP = "offlinelldp";
        public const string CLEAN_SYSLOG = "pCleanSyslog";
        public const string SUPPRESS_FW_FILTER = "suppressFirmwareFilter";
        public const string SHOW_CERT_CHECK = "showCertCheck";
    }
}
