/*
 * Strips machine-specific details from text. Redact first replaces the configured data and app
 * roots with tokens and trims stack-trace paths down to file and line. It then replaces UNC paths,
 * user profile folders and remaining drive paths, keeping only the last segment, and finally IPv4
 * addresses. The overload with sensitive values replaces each long enough value with a redaction
 * token before running the same pass. Each pattern sees the output of the previous one, so the
 * order of steps decides which token wins.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace IXNEREN.Share
{
    public sealed class Redactor
    {
        private const string TOKEN_APP = "<APP>";
        private const string TOKEN_DATA = "<DATA>";
        private const string TOKEN_USER = "<USER>";
        private const string TOKEN_PATH = "<path>";
        private const string TOKEN_UNC = "<unc>";
        private const string TOKEN_IP = "<ip>";
        private const string TOKEN_REDACTED = "<redacted>";

        /// <summary>
        /// Values shorter than this are skipped, so a two-letter value does not blank out every
        /// matching letter pair in the text.
        /// </summary>
        private const int MIN_SENSITIVE_VALUE_LENGTH = 3;

        private static readonly Regex STACK_FRAME_PATH = new Regex(
            @"(?<pre>\sin\s)(?:[A-Za-z]:[\\/](?![\\/])|\\\\)[^\r\n]*?[\\/](?<file>[^\\/\r\n]+:line\s+\d+)",
            RegexOptions.Compiled | RegexOptions.CultureInvariant);

        /// <summary>
        /// Matches a drive-letter Users folder plus the next segment, so the whole profile folder
        /// becomes &lt;USER&gt; and deeper segments stay.
        /// </summary>
        private static readonly Regex USER_PROFILE = new Regex(
            @"[A-Za-z]:[\\/]Users[\\/][^\\/\r\n]+",
            RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        /// <summary>
        /// Two backslashes, a host, a backslash, then everything up to whitespace, a quote or the
        /// line end.
        /// </summary>
        private static readonly Regex UNC_PATH = new Regex(
            @"\\\\[^\\\s]+\\[^\r\n\s""']*",
            RegexOptions.Compiled | RegexOptions.CultureInvariant);

        /// <summary>
        /// Folder segments are consumed greedily and the final segment is captured as last. That
        /// segment is empty when the path ends with a separator. The lookahead rejects a doubled
        /// separator after the drive letter.
        /// </summary>
        private static readonly Regex DRIVE_PATH = new Regex(
            @"[A-Za-z]:[\\/](?![\\/])(?:[^\\/\r\n\s""'<>|]+[\\/])*(?<last>[^\\/\r\n\s""'<>|]*)",
            RegexOptions.Compiled | RegexOptions.CultureInvariant);

        /// <summary>
        /// Each octet alternative allows only 0 to 255, and the word boundaries keep the pattern
        /// from starting or ending inside a longer digit run.
        /// </summary>
        private static readonly Regex IPV4 = new Regex(
            @"\b(?:(?:25[0-5]|2[0-4]\d|1?\d?\d)\.){3}(?:25[0-5]|2[0-4]\d|1?\d?\d)\b",
            RegexOptions.Compiled | RegexOptions.CultureInvariant);

        /// <summary>
        /// Roots are stored without trailing separators, so text that mentions a root either with
        /// or without a trailing slash still matches.
        /// </summary>
        private readonly string _appRoot;
        private readonly string _dataRoot;

        public Redactor(string appRoot, string dataRoot)
        {
            _appRoot = NormalizeRoot(appRoot);
            _dataRoot = NormalizeRoot(dataRoot);
        }

        public string Redact(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            string s = text;
            // Roots go first, before the generic path patterns turn them into <path>. The data
            // root is replaced before the app root, so a data root under the app root still
            // becomes <DATA> rather than <APP>\Data.
            s = ReplaceIgnoreCase(s, _dataRoot, TOKEN_DATA);
            s = ReplaceIgnoreCase(s, _appRoot, TOKEN_APP);
            s = STACK_FRAME_PATH.Replace(s, "${pre}${file}");
            // UNC paths run before the drive patterns, so a share path is replaced as a whole.
            s = UNC_PATH.Replace(s, TOKEN_UNC);
            s = USER_PROFILE.Replace(s, TOKEN_USER);
            // For example, "C:\Temp\log.txt" becomes "<path>\log.txt", and "C:\Temp\" becomes
            // "<path>".
            s = DRIVE_PATH.Replace(s, ReplaceDrivePath);
            s = IPV4.Replace(s, TOKEN_IP);
            return s;
        }

        public string Redact(string text, IEnumerable<string> sensitiveValues)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            string s = text;
            // A null list skips straight to the generic pass.
            if (sensitiveValues != null)
            {
                foreach (string value in sensitiveValues)
                {
                    if (string.IsNullOrWhiteSpace(value) || value.Length < MIN_SENSITIVE_VALUE_LENGTH)
                    {
                        continue;
                    }

                    s = ReplaceIgnoreCase(s, value, TOKEN_REDACTED);
                }
            }

            // The generic pass runs after the sensitive values, so a value inside a path is
            // already <redacted> before the path patterns see it.
            return Redact(s);
        }

        private static string ReplaceDrivePath(Match match)
        {
            string last = match.Groups["last"].Value;
            if (!string.IsNullOrEmpty(last))
            {
                return TOKEN_PATH + @"\" + last;
            }

            return TOKEN_PATH;
        }

        private static string ReplaceIgnoreCase(string input, string search, string replacement)
        {
            // An empty or null search leaves the input unchanged, so an empty root simply disables
            // that step.
            if (string.IsNullOrEmpty(search))
            {
                return input;
            }

            // The search is regex-escaped, so backslashes and dots are literal. The match
            // evaluator inserts the replacement as-is, without $ group substitution.
            return Regex.Replace(
                input,
                Regex.Escape(search),
                m => replacement,
                RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        }

        private static string NormalizeRoot(string root)
        {
            if (string.IsNullOrEmpty(root))
            {
                return root;
            }

            // Only trailing separators are removed; for example, "C:\App\" becomes "C:\App".
            return root.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }
    }
}
