using IXNEREN.Share;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace IXNEREN.Simuland4.Feedback
{
  /// <summary>
  /// Pulls the most recent entries out of the current project's session action log
  /// (IXNEREN.Share.LogFile_Csv) and formats them as readable lines.
  /// That file records which devices/runs the user touched, which the Serilog
  /// rolling log does not.
  /// </summary>
  internal static class UserActionLogCollector
  {
    private const string LOG_FILE_NAME = "log.csv";
    private const int MAX_TOTAL_CHARS = 40000;
    private const int MAX_TAIL_BYTES = 256 * 1024;
    // Serial descriptions may contain free text. Mask the serial-device sub-portion
    // of the line rather than the whole line, so names/timestamps stay readable for triage.
    private const string SERIAL_DESCRIPTION_MASK = "[<redacted>] (<redacted>)";
    /// <summary>
    /// Greedy: the mask runs from the first bracket to the last ")" in the line, so text between
    /// several parentheses is masked too.
    /// </summary>
    private static readonly Regex SERIAL_DESCRIPTION = new Regex( @"\[[^\]\r\n]*\]\s*\(.*\)", RegexOptions.Compiled | RegexOptions.CultureInvariant );

    /// <summary>A new CSV entry always starts at a line whose first field is its numeric id.</summary>
    private static readonly Regex ENTRY_START = new Regex(
      @"^\d+\t",
      RegexOptions.Compiled | RegexOptions.CultureInvariant );

    /// <summary>
    /// Most recent log entries from the current project's log.csv, oldest first,
    /// each reformatted by <see cref="FormatEntry"/> and the chosen
    /// <paramref name="redactor"/> applied per line before joining. Multi-line editor's
    /// description messages are one entry; continuation lines are merged in before
    /// formatting. Returns null when there is no open project, no log file, or nothing
    /// to report.
    /// </summary>
    public static string Collect( int maxEntries, Redactor redactor, IReadOnlyList<string> deviceSecrets )
    {
      try
      {
        // No open project or no log directory means there is no action log, so null is returned.
        string logDir = App_Global.CurrentProject?.Logs?.LogDir;
        if ( string.IsNullOrEmpty( logDir ) )
          return null;

        string path = System.IO.Path.Combine( logDir, LOG_FILE_NAME );
        if ( !System.IO.File.Exists( path ) )
          return null;

        string tail = BoundedTailReader.ReadTail( path, MAX_TAIL_BYTES );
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

        IEnumerable<string> recent = entries.Skip( Math.Max( 0, entries.Count - maxEntries ) );
        StringBuilder sb = new StringBuilder();
        foreach ( string entry in recent )
        {
          string line = FormatEntry( entry );
          if ( string.IsNullOrEmpty( line ) )
            continue;
          // The serial masking runs before the general redactor, so the redactor sees the masked
          // text.
          string serialMasked = SERIAL_DESCRIPTION.Replace( line, SERIAL_DESCRIPTION_MASK );
          // With a null redactor, only the serial masking is applied.
          string redacted = redactor != null ? redactor.Redact( serialMasked, deviceSecrets ) : serialMasked;
          sb.Append( redacted ).Append( "\r\n" );
        }

        string joined = sb.ToString().Trim();
        if ( joined.Length > MAX_TOTAL_CHARS )
          joined = joined.Substring( joined.Length - MAX_TOTAL_CHARS );
        return joined.Length == 0 ? null : joined;
      }
      catch ( Exception ex )
      {
        Serilog.Log.Warning( ex, "Feedback diagnostics: failed to collect recent user actions." );
        return null;
      }
    }

    /// <summary>
    /// Formats one raw log.csv entry via LogFile_Csv.TabChar (the file's actual field
    /// separator): "&lt;time&gt; [&lt;severity&gt;] &lt;description&gt;" when parseable, otherwise
    /// the cleaned raw line, e.g. "2026-07-17 12:34 [Information] SPR-IO L2 created.".
    /// </summary>
    private static string FormatEntry( string entry )
    {
      string[] fields = entry.Split( LogFile_Csv.TabChar );
      // An entry with fewer than five tab-separated fields is returned trimmed and unformatted.
      if ( fields.Length < 5 )
        return entry.Trim();

      string time = fields[1];
      if ( DateTime.TryParse( time, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime ts ) )
        time = ts.ToString( "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture );

      string severity = fields[2];
      // A severity that is not a defined enum value is shown raw, so unknown codes never reach the
      // translation.
      if ( int.TryParse( severity, NumberStyles.Integer, CultureInfo.InvariantCulture, out int sev )
        && Enum.IsDefined( typeof( E_Log_Severity ), sev ) )
        severity = Translates.Translate.GetEnumString( (E_Log_Severity)sev );

      string desc = fields[3]; // Multi-line editor's description messages arrive already merged by Collect()

      return string.Format( CultureInfo.InvariantCulture, "{0} [{1}] {2}", time, severity, desc );
    }
  }

}
