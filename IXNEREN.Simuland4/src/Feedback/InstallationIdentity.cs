using System;
using System.IO;

namespace IXNEREN.Simuland4.Feedback
{
  /// <summary>
  /// Stable, pseudonymous per-PC identifier (a random GUID persisted under the user's
  /// application data, never a hardware id). It lets the developer separate "new install"
  /// reports from repeat ones without knowing who the user is.
  /// </summary>
  internal static class InstallationIdentity
  {
    private const string ID_FILE_NAME = ".sim4id";
    private static readonly object _lock = new object();
    private static string _cachedId;
    private static string _sessionFallbackId;

    /// <summary>
    /// Returns the persisted id, creating it on first use. Falls back to a per-session
    /// GUID when the file cannot be written (restricted profile), so it is never null.
    /// </summary>
    public static string GetOrCreate()
    {
      lock ( _lock )
      {
        // An empty string never counts as cached. The session fallback is kept in a separate
        // field, so a later call can still retry persisting the id.
        if ( !string.IsNullOrEmpty( _cachedId ) )
          return _cachedId;

        try
        {
          string root = System.IO.Path.Combine(
            Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "Simuland.v4" );
          string path = System.IO.Path.Combine( root, ID_FILE_NAME );

          string existing = TryRead( path );
          if ( !string.IsNullOrEmpty( existing ) )
            return _cachedId = existing;

          System.IO.Directory.CreateDirectory( root );
          string id = Guid.NewGuid().ToString( "N" );
          try
          {
            // CreateNew fails if the file already exists, which detects another process that
            // created it between the read and this write.
            using ( FileStream stream = new FileStream( path, FileMode.CreateNew, FileAccess.Write, FileShare.Read ) )
            using ( StreamWriter writer = new StreamWriter( stream ) )
            {
              writer.Write( id );
            }
            return _cachedId = id;
          }
          catch ( IOException )
          {
            // Another process created it concurrently; use theirs.
            string raced = TryRead( path );
            if ( !string.IsNullOrEmpty( raced ) )
              return _cachedId = raced;
          }
        }
        catch ( IOException ) { }
        catch ( UnauthorizedAccessException ) { }

        // Could not persist: stable-enough for the whole run.
        return _sessionFallbackId ?? ( _sessionFallbackId = Guid.NewGuid().ToString( "N" ) );
      }
    }

    private static string TryRead( string path )
    {
      try
      {
        if ( File.Exists( path ) )
        {
          string value = File.ReadAllText( path ).Trim();
          if ( !string.IsNullOrEmpty( value ) )
            return value;
        }
      }
      catch ( IOException ) { }
      catch ( UnauthorizedAccessException ) { }
      return null;
    }
  }

}
