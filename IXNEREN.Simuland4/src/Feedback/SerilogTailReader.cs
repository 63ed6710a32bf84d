using Serilog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace IXNEREN.Simuland4.Feedback
{
  /// <summary>
  /// Pulls the most recent entries out of the rolling application log
  /// (rolling-YYYYMMDD.log), so warnings/errors that happened just before a crash
  /// can be reported without digging through the raw log file.
  /// </summary>
  internal static class SerilogTailReader
  {
    private const string LOG_GLOB = "rolling-*.log";
    private const int MAX_TOTAL_CHARS = 40000;
    /// <summary>
    /// Only the last 256 KB of the log is read, however large the file is.
    /// </summary>
    private const int MAX_TAIL_BYTES = 256 * 1024;

    /// <summary>Timestamp-prefixed line that starts a new log event (not a continuation/stack-trace line).</summary>
    private static readonly Regex ENTRY_START = new Regex(
      @"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\.\d{3} [+-]\d{2}:\d{2} \[",
      RegexOptions.Compiled | RegexOptions.CultureInvariant );

    /// <summary>
    /// Most recent entries from the newest rolling log, as a single flat string.
    /// Reads only the file's tail (bounded memory/IO even with a large log) and keeps the
    /// last <paramref name="maxEntries"/> complete entries, oldest first. Returns null when
    /// there is nothing to report or the log cannot be read.
    /// </summary>
    public static string ReadRecentExceptions( int maxEntries )
    {
      try
      {
        System.IO.DirectoryInfo dataDir = new System.IO.DirectoryInfo( System.IO.Path.Combine(
          Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "Simuland.v4" ) );
        if ( !dataDir.Exists )
          return null;

        // The newest log is chosen by last write time, not by the date in its file name.
        FileInfo newest = dataDir.GetFiles( LOG_GLOB ).OrderByDescending( f => f.LastWriteTimeUtc ).FirstOrDefault();
        if ( newest == null )
          return null;

        string tail = BoundedTailReader.ReadTail( newest.FullName, MAX_TAIL_BYTES );
        // Tail text before the first matching line is dropped, because the read may begin partway
        // through an entry.
        string[] lines = tail.Split( new[] { "\r\n", "\n" }, StringSplitOptions.None );

        List<string> entries = new List<string>();
        StringBuilder current = null;
        foreach ( string line in lines )
        {
          if ( ENTRY_START.IsMatch( line ) )
          {
            if ( current != null )
              entries.Add( current.ToString() );
            current = new StringBuilder( line );
          }
          else if ( current != null )
          {
            current.Append( "\r\n" ).Append( line );
          }
        }
        if ( current != null )
          entries.Add( current.ToString() );

        if ( entries.Count == 0 )
          return null;

        // Example: with 10 entries and maxEntries 3, entries 7 to 9 are kept, oldest first. A zero
        // or negative maxEntries keeps nothing, which returns null.
        IEnumerable<string> recent = entries.Skip( Math.Max( 0, entries.Count - maxEntries ) );
        string joined = string.Join( "\r\n\r\n", recent ).Trim();
        if ( joined.Length > MAX_TOTAL_CHARS )
          joined = joined.Substring( joined.Length - MAX_TOTAL_CHARS );
        return joined.Length == 0 ? null : joined;
      }
      catch ( Exception ex )
      {
        Log.Warning( ex, "Feedback diagnostics: failed to read recent exceptions from the rolling log." );
        return null;
      }
    }
  }

}
