/*
 * Builds log entries from text, optionally with an exception, and renders verbosity and timestamp
 * prefix strings; LogPrefix holds the prefix flags.
 */
using System;

namespace IXNEREN.Share.Logging
{
    public interface ILogFormatter
    {
        LogPrefix LogPrefix { get; set; }

        ILog GetLog(string text, Verbosity verbosity, bool newLine);
        ILog GetLog(string text, Exception exc, Verbosity verbosity, bool newLine);
        string GetVerbosityPrefix(Verbosity verbosity);
        string GetTimestampPrefix(DateTime time);
    }
}
