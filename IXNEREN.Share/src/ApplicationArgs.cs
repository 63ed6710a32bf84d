using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace IXNEREN.Share
{
    public class ApplicationArgs
    {
        private readonly Dictionary<string, Arg> _args;
        private static ApplicationArgs _appArgsInstance;

        public static ApplicationArgs Instance
        {
            get
            {
                if (_appArgsInstance == null)
                {
                    // Built lazily on first access and without locking; the first caller parses
                    // the process command line once.
                    _appArgsInstance = SetupApplicationArgs(); // Setup possible cmd args
                    _appArgsInstance.ParseCMD(Environment.GetCommandLineArgs()); // Parse the cmd args
                }

                return _appArgsInstance;
            }
        }


        public ApplicationArgs()
        {
            // Create a case insensitive dictionary
            _args = new Dictionary<string, Arg>(StringComparer.OrdinalIgnoreCase);
        }

        public void AddArg(Arg argToAdd)
        {
            // Null argument check
            if (argToAdd == null)
                throw new ArgumentNullException();

            // Check if the arg provided has any aliases
            if (argToAdd.Aliases == null || argToAdd.Aliases.Length == 0)
                throw new ArgumentNullException();

            // For each alias in the provided arg - add a cmd
            foreach (string alias in argToAdd.Aliases)
                _args.Add(alias, argToAdd);
        }

        // Parse the commands given at startup
        public void ParseCMD(string[] commandLineArgs)
        {
            Arg argObject = null; // To hold the current option arg, so more values can be added

            // Loop through each of the provided command line args
            foreach (string item in commandLineArgs.Skip(1))
            {
                // Check the prefix type of the value provided E.g. -a --alice
                PrefixType argType = GetPrefixType(item);

                // If the item is a value argument, then add it to the current arg that
                // was set by the previous arg - this only happens if the current arg is an Option with value type
                // as you will see further down
                if (argType.Equals(PrefixType.None))
                {
                    // Values before any option, or after a flag, are dropped.
                    if (argObject == null)
                        continue;

                    // Values stay attached to the last option until another option is matched, so
                    // "-u a b" offers both to -u, which keeps only up to its max count.
                    if (argObject.ArgType == ArgType.OptionWithValues)
                        argObject.OptionAddFoundValue(item);

                    continue;
                }

                // If the item was not a value, then strip away the prefix to get the alias
                string argString = GetArgWithoutPrefix(item, argType);

                // Check if the command exists
                Arg matchedArg;
                // An unknown alias does not clear the current option, so the values after it still
                // go to the previous option.
                if (argString != null && _args.TryGetValue(argString, out matchedArg))
                {
                    // If the arg exists, then remember the alias it was matched with
                    matchedArg.AddAliasMatchedWith(argString);

                    // Based on type of arg, call the appropriate method
                    if (matchedArg.ArgType == ArgType.Flag)
                        matchedArg.FlagArgMatched();
                    else if (matchedArg.ArgType == ArgType.OptionWithValues)
                    {
                        matchedArg.OptionWithValuesMatched();
                        argObject = matchedArg;
                    }
                    else
                        throw new ArgumentException();
                }
            }
        }

        private PrefixType GetPrefixType(string arg)
        {
            // Calculate how many chars in the string are a dash (-)
            PrefixType prefixType = PrefixType.None;
            int count = 0;
            foreach (var c in arg)
            {
                // Only leading dashes count; three or more still count as DashDash, so "---x"
                // becomes "-x" and fails to match.
                if (!c.Equals('-'))
                    break;

                count++;
                if (count == 1)
                    prefixType = PrefixType.Dash;
                else if (count == 2)
                    prefixType = PrefixType.DashDash;
            }
            return prefixType;
        }

        /// <summary>
        /// Strip away the dash(s) at the start of the alias in the cmd argument
        /// </summary>
        /// <param name="arg"></param>
        /// <param name="prefixType"></param>
        /// <returns></returns>
        private string GetArgWithoutPrefix(string arg, PrefixType prefixType)
        {
            switch (prefixType)
            {
                case PrefixType.Dash:
                    return arg.Substring(1);
                case PrefixType.DashDash:
                    return arg.Substring(2);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Get arg matched by name. args are stored by a string key,
        /// however KEEP in mind that the key is not the Arg.ToString(),
        /// but rather a case insensitive string by which the programmer 
        /// can find the Arg.
        /// </summary>
        /// <param name="argName"></param>
        /// <returns></returns>
        public Arg GetArg(string argName)
        {
            if (_args.TryGetValue(argName, out Arg value))
                return value;

            return null;
        }


        /// <summary>
        /// Get all values for an OptionWithValues.
        /// For example "-u someuser"
        /// Returns {"someuser"}
        /// </summary>
        /// <param name="argName"></param>
        /// <returns></returns>
        public List<string> GetArgValues(string argName)
        {
            if (_args.TryGetValue(argName, out Arg value))
                return value.GetValues();

            return null;
        }
        /// <summary>
        /// Checks whether the arg provided is set or not.
        /// You can set a flag or option to be set by defauly by
        /// setting isSetByDefault to true when you use the constructor.
        /// </summary>
        /// <param name="argName"></param>
        /// <returns></returns>
        public bool IsArgSet(string argName)
        {
            if (_args.TryGetValue(argName, out Arg value) && value.IsSet)
                return true;

            return false;
        }

        public string GetCurrentlySetArgsAsText()
        {
            if (_args.Count == 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            // Args with several aliases sit in the dictionary once per alias, so a set one can
            // appear more than once in the text.
            foreach (var arg in _args.Values)
                if (!arg.IgnoreInAppTitle && arg.IsSet)
                {
                    sb.Append(" ");
                    if (arg.PrefixType == PrefixType.Dash)
                        sb.Append("-");
                    else if (arg.PrefixType == PrefixType.DashDash)
                        sb.Append("--");

                    // Builds text such as " -doBackup --pUpgrade" from the first alias and the
                    // declared prefix.
                    sb.Append(arg.Aliases.FirstOrDefault());
                }



            return sb.ToString();
        }

        private static ApplicationArgs SetupApplicationArgs()
        {
            var appArgsInstance = new ApplicationArgs();

            // Username, password and project each take at most one value and are kept out of the
            // title text.
            appArgsInstance.AddArg(new Arg(new string[] { "username", "u" }, PrefixType.Dash, ArgType.OptionWithValues, false, 1, true));
            appArgsInstance.AddArg(new Arg(new string[] { "password", "p" }, PrefixType.Dash, ArgType.OptionWithValues, false, 1, true));
            appArgsInstance.AddArg(new Arg("project", PrefixType.Dash, ArgType.OptionWithValues, false, 1, true));

            appArgsInstance.AddArg(new Arg("doBackup", PrefixType.Dash, ArgType.Flag, false, 0, true));
            appArgsInstance.AddArg(new Arg("allowMacbWd", PrefixType.DashDash, ArgType.Flag, false, 0, false));
            appArgsInstance.AddArg(new Arg("pUpgrade", PrefixType.DashDash, ArgType.Flag, false, 0, false ));
            appArgsInstance.AddArg(new Arg("offlinelldp", PrefixType.DashDash, ArgType.Flag, false, 0, false ));
            appArgsInstance.AddArg(new Arg("pCleanSyslog", PrefixType.DashDash, ArgType.Flag, false, 0, false));
            appArgsInstance.AddArg(new Arg("suppressFirmwareFilter", PrefixType.DashDash, ArgType.Flag, false, 0, false));
            appArgsInstance.AddArg(new Arg("showCertCheck", PrefixType.Dash , ArgType.Flag, false, 0, true));

            return appArgsInstance;
        }
    }
}
