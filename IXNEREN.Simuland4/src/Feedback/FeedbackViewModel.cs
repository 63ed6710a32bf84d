using IXNEREN.Feedback;
using IXNEREN.Share;
using IXNEREN.Translates;
using Serilog;
using System;
using System.Collections.Generic;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace IXNEREN.Simuland4.Feedback
{
  /// <summary>
  /// View model for the unified user feedback and crash report form.
  /// The HTTP send runs on a background thread, so the form stays responsive.
  /// </summary>
  public sealed class FeedbackViewModel : C_NotifyPropertyChanged, IDisposable
  {
    /// <summary>
    /// Upper bound on one send attempt; the CancellationTokenSource is set to cancel after this
    /// many seconds, and a timeout surfaces as a failed result that leaves the form editable for a
    /// retry.
    /// </summary>
    private const int SEND_TIMEOUT_SECONDS = 20;
    /// <summary>
    /// The banked crash file is cut to its first 40000 characters before parsing, so a huge file
    /// cannot stall report building.
    /// </summary>
    private const int MAX_CRASH_FILE_CHARS = 40000;
    private const int MAX_RECENT_EXCEPTIONS = 3;
    private const int MAX_RECENT_USER_LOGS = 50;
    /// <summary>
    /// Each preview section longer than 1500 characters is cut and tagged with its full length; the
    /// report itself still carries the whole value.
    /// </summary>
    private const int PREVIEW_DISPLAY_CLAMP = 1500;

    /// <summary>Feedback text limit.</summary>
    private const int MAX_FEEDBACK_LENGTH = 8192;

    private readonly Exception _exception;
    private readonly string _source;
    private readonly bool _isFatal;
    private readonly Redactor _redactor;

    private CancellationTokenSource _cts;

    // Diagnostics and the expensive text parts are gathered lazily, when a report is
    // first built, not when the window opens.
    private DiagnosticsSnapshot _diagnostics;
    private string _installationId;
    /// <summary>
    /// Null until first needed; every redaction pass below reuses the same collected list.
    /// </summary>
    private IReadOnlyList<string> _deviceSecrets;
    /// <summary>
    /// Set before the crash text is loaded, so a failure while loading is not retried on later
    /// rebuilds.
    /// </summary>
    private bool _crashLoaded;
    private string _redactedExceptionText;
    private string _redactedCrashRaw;
    private string _manualCrashExceptionType;
    private bool _diagnosticsLoaded;
    private string _redactedRecentExceptions;
    private string _redactedUserActionLog;

    public FeedbackViewModel() : this( null, null, false ) { }
    public FeedbackViewModel( Exception exception ) : this( exception, null, false ) { }
    public FeedbackViewModel( Exception exception, string source ) : this( exception, source, false ) { }

    public FeedbackViewModel( Exception exception, string source, bool isFatal )
    {
      _exception = exception;
      _source = source;
      _isFatal = isFatal;
      // Both paths go through SafeGet, so either can be null when the lookup throws; the
      // constructor never fails on them.
      _redactor = new Redactor(
        SafeGet( () => AppDomain.CurrentDomain.BaseDirectory ),
        SafeGet( GetDataRoot ) );

      // Crash is "wanted" (checkbox ticked by default) only when this is an actual crash: either there's
      // an exception to report, or a banked crash file from a previous run. For "Send feedback" or a
      // recoverable error, the user may ADD a previously-crashed stack to the report.
      bool isCrashReport = exception != null;
      _sendCrashReport = isCrashReport;
      // Computed once. A crash file that appears after the window opens is not offered, and one
      // deleted later is still offered.
      CrashDataAvailable = isCrashReport || CrashFileExists();

      // Title is variable: generic for proactive feedback, specific for crash/error.
      if ( !isCrashReport )
      {
        WindowTitleText = TM_Text.CustomerFeedback;
        WindowHeaderText = TM_Text.CustomerFeedback;
        WindowDescriptionText = TM_Text.FeedbackLabel;
      }
      else if ( isFatal )
      {
        WindowTitleText = TM_Text.ApplicationCrash;
        WindowHeaderText = TM_Text.ApplicationCrash;
        WindowDescriptionText = TM_Text.CrashLabel;
      }
      else
      {
        WindowTitleText = TM_Text.RecoverableErrorTitle;
        WindowHeaderText = TM_Text.RecoverableErrorTitle;
        WindowDescriptionText = TM_Text.RecoverableErrorLabel;
      }

      SendButtonText = TM_Text.Label_ChatSend;
      // CanExecute mirrors the guard inside ExecuteSend; a change to one needs the same change to
      // the other.
      SendCommand = new RelayCommand( ExecuteSend, _ => State == FeedbackSendState.Editing && CanSubmit );
    }

    /// <summary>Window title; text depends on constructor parameters.</summary>
    public string WindowTitleText { get; }
    /// <summary>Window header text; text depends on constructor parameters.</summary>
    public string WindowHeaderText { get; }
    /// <summary>Window description text; text depends on constructor parameters.</summary>
    public string WindowDescriptionText { get; }
    /// <summary>The feedback text limit the form enforces and counts against.</summary>
    public int MaxFeedbackLength => MAX_FEEDBACK_LENGTH;

    /// <summary>The user's free-text feedback.</summary>
    public string UserFeedbackText
    {
      get => _userFeedbackText;
      set
      {
        _userFeedbackText = value;
        DoPropertyChanged( nameof( UserFeedbackText ) );
        DoPropertyChanged( nameof( ShowNeedContentWarning ) );
        // PreviewText rebuilds the whole report on every read, so each keystroke here triggers a
        // full rebuild.
        DoPropertyChanged( nameof( PreviewText ) );
      }
    }
    private string _userFeedbackText = string.Empty;

    /// <summary>Optional contact (email) when <see cref="AllowContact"/> is ticked.</summary>
    public string UserContactText
    {
      get => _userContactText;
      set
      {
        _userContactText = value;
        DoPropertyChanged( nameof( UserContactText ) );
        DoPropertyChanged( nameof( ShowContactInvalid ) );
        DoPropertyChanged( nameof( PreviewText ) );
      }
    }
    private string _userContactText = string.Empty;

    /// <summary>Send the automatically captured crash details.</summary>
    public bool SendCrashReport
    {
      get => _sendCrashReport;
      set
      {
        _sendCrashReport = value;
        DoPropertyChanged( nameof( SendCrashReport ) );
        DoPropertyChanged( nameof( ShowNeedContentWarning ) );
        DoPropertyChanged( nameof( PreviewText ) );
      }
    }
    private bool _sendCrashReport;

    /// <summary>Send system diagnostics (OS, CPU, memory, culture).</summary>
    public bool IncludeDiagnostics
    {
      get => _includeDiagnostics;
      set
      {
        _includeDiagnostics = value;
        DoPropertyChanged( nameof( IncludeDiagnostics ) );
        DoPropertyChanged( nameof( PreviewText ) );
      }
    }
    private bool _includeDiagnostics = true;

    /// <summary>The user accepted that we may contact him; the email field accepts a valid address.</summary>
    public bool AllowContact
    {
      get => _allowContact;
      set
      {
        _allowContact = value;
        DoPropertyChanged( nameof( AllowContact ) );
        DoPropertyChanged( nameof( ShowContactInvalid ) );
        DoPropertyChanged( nameof( PreviewText ) );
      }
    }
    private bool _allowContact;

    /// <summary>True when there is a crash to offer: a live exception, or a banked crash file.</summary>
    public bool CrashDataAvailable { get; }

    internal FeedbackSendState State
    {
      get => _state;
      private set
      {
        _state = value;
        DoPropertyChanged( nameof( State ) );
        DoPropertyChanged( nameof( IsFormEditable ) );
        DoPropertyChanged( nameof( IsSendButtonVisible ) );
        DoPropertyChanged( nameof( IsProgressVisible ) );
        DoPropertyChanged( nameof( ShowNeedContentWarning ) );
        DoPropertyChanged( nameof( ShowContactInvalid ) );
        // Forces WPF to re-query SendCommand.CanExecute. The text and checkbox setters do not call
        // this, and they rely on WPF's own requery for those edits.
        CommandManager.InvalidateRequerySuggested();
      }
    }
    private FeedbackSendState _state;

    public bool IsFormEditable => State == FeedbackSendState.Editing;
    public bool IsSendButtonVisible => State == FeedbackSendState.Editing;
    public bool IsProgressVisible => State == FeedbackSendState.Sending;

    /// <summary>
    /// The exit button is shown only for fatal errors.
    /// </summary>
    public bool IsExitButtonVisible => _isFatal;

    /// <summary>Nothing selected/filled: form must not be sent yet.</summary>
    public bool ShowNeedContentWarning => IsFormEditable && !HasContent;

    /// <summary>A valid contact is required once <see cref="AllowContact"/> is ticked, and it must be well-formed.</summary>
    public bool ShowContactInvalid => IsFormEditable && AllowContact && !EmailValidator.IsValid( UserContactText );

    /// <summary>Something worth reporting: feedback text or an allowed crash report.</summary>
    private bool HasContent => !string.IsNullOrWhiteSpace( UserFeedbackText ) || ( SendCrashReport && CrashDataAvailable );

    /// <summary>Contact not required, or required and well-formed.</summary>
    private bool ContactOk => !AllowContact || EmailValidator.IsValid( UserContactText );

    /// <summary>The form can be sent: there is content and (when required) a valid contact.</summary>
    private bool CanSubmit => HasContent && ContactOk;

    private string _statusMessage = string.Empty;

    /// <summary>Status line shown after a send attempt.</summary>
    public string StatusMessage
    {
      get => _statusMessage;
      private set
      {
        _statusMessage = value;
        DoPropertyChanged( nameof( StatusMessage ) );
        DoPropertyChanged( nameof( IsStatusMessageVisible ) );
      }
    }

    public bool IsStatusMessageVisible => !string.IsNullOrEmpty( StatusMessage );

    private bool _isStatusError;

    /// <summary>True when the status message is an error (e.g. send failed).</summary>
    public bool IsStatusError
    {
      get => _isStatusError;
      private set { _isStatusError = value; DoPropertyChanged( nameof( IsStatusError ) ); }
    }

    private string _sendButtonText;

    /// <summary>Text label on the send button; changes to Retry after a failure.</summary>
    public string SendButtonText
    {
      get => _sendButtonText;
      private set { _sendButtonText = value; DoPropertyChanged( nameof( SendButtonText ) ); }
    }

    public ICommand SendCommand { get; }

    /// <summary>
    /// What will actually be sent. Built fresh from the current selection, so it stays accurate
    /// when the user toggles checkboxes. Clamped for display: the Report itself is unaffected,
    /// but a large preview would freeze the UI thread.
    /// </summary>
    public string PreviewText
    {
      get
      {
        // The first read with the crash box ticked triggers the lazy file reads and diagnostics
        // capture on the UI thread; later reads reuse the cached values.
        Report r = BuildReport();
        StringBuilder sb = new StringBuilder();
        AppendPreview( sb, "Feedback", r.UserFeedbackText );
        AppendPreview( sb, "Contact", r.Contact );
        AppendPreview( sb, "App version", r.AssemblyVersion );
        AppendPreview( sb, "Installation id", r.InstallationId );
        AppendPreview( sb, "Correlation id", r.CorrelationId );
        AppendPreview( sb, "Crash source", r.CrashSource );
        AppendPreview( sb, "Exception type", r.ExceptionType );
        AppendPreview( sb, "Exception", r.ExceptionText );
        AppendPreview( sb, "Crash (raw)", r.CrashRaw );
        AppendPreview( sb, "OS", r.OsVersion );
        AppendPreview( sb, "Runtime", r.RuntimeVersion );
        AppendPreview( sb, "CPU", r.CpuCount );
        AppendPreview( sb, "Memory (MB)", r.MemoryMb );
        AppendPreview( sb, "Culture", r.Culture );
        AppendPreview( sb, "Recent exceptions", r.RecentExceptions );
        AppendPreview( sb, "Recent actions", r.UserActionLog );
        return sb.ToString();
      }
    }

    public void Cancel() => _cts?.Cancel();

    public void Dispose()
    {
      _cts?.Dispose();
      _cts = null;
    }

    /// <summary>
    /// async void, because it is a command handler. Every exception is caught inside it, since an
    /// escaped one would reach the dispatcher.
    /// </summary>
    private async void ExecuteSend( object parameter )
    {
      // Re-checked here because Execute can be called directly, bypassing CanExecute.
      if ( State != FeedbackSendState.Editing || !CanSubmit )
        return;

      // Built fresh at submit time; the preview the user approved matches checkbox state.
      Report report = BuildReport();

      State = FeedbackSendState.Sending;
      IsStatusError = false;
      StatusMessage = string.Empty;
      // Releases the previous attempt's source on a retry, so only one live source is held at a
      // time.
      _cts?.Dispose();
      _cts = new CancellationTokenSource();
      _cts.CancelAfter( TimeSpan.FromSeconds( SEND_TIMEOUT_SECONDS ) );
      CancellationToken token = _cts.Token;

      FeedbackSendResult result;
      try
      {
        // Send runs on the thread pool. The await resumes on the UI thread, so the state and
        // status setters below run on the dispatcher.
        result = await Task.Run( () => new IxnerenWebFeedback().Send( report, token ) );
      }
      catch ( Exception ex )
      {
        // Any unexpected throw is treated as a server error, so the UI follows the normal retry
        // path.
        result = FeedbackSendResult.Failure( FeedbackSendFailureKind.Unknown, null );
        Log.Error( ex, "Feedback send threw unexpectedly. corr={CorrelationId}", report.CorrelationId );
      }
      if ( result.Ok )
      {
        State = FeedbackSendState.Sent;
        IsStatusError = false;
        StatusMessage = TM_Text.FeedbackSendSuccess;
      }
      else
      {
        Log.Warning( "Feedback send failed: {Kind} (HTTP {HttpStatus}) corr={CorrelationId}",
          result.Kind, result.HttpStatusCode, report.CorrelationId );
        // Going back to Editing re-enables the form and the button, which now reads Retry.
        State = FeedbackSendState.Editing;
        IsStatusError = true;
        StatusMessage = TM_Text.FeedbackSendFail;
        SendButtonText = TM_Text.Retry;
      }
    }

    private Report BuildReport()
    {
      // Build the common part: feedback + install id + optional diagnostics.
      Report report = new Report
      {
        AssemblyVersion = SafeAssemblyVersion(),
        UserFeedbackText = string.IsNullOrWhiteSpace( UserFeedbackText ) ? null : UserFeedbackText,
        InstallationId = InstallationId
      };

      // Contact only when explicitly allowed.
      if ( AllowContact && EmailValidator.IsValid( UserContactText ) )
        report.Contact = UserContactText.Trim();

      // Crash section (on request, plus diagnostics-on-request).
      if ( SendCrashReport && CrashDataAvailable )
      {
        EnsureCrashLoaded();
        report.ExceptionText = _redactedExceptionText;
        report.CrashRaw = _redactedCrashRaw;
        // Prefers the live exception's type; the value from the crash file is used only when there
        // is no exception.
        report.ExceptionType = _exception?.GetType().FullName ?? _manualCrashExceptionType;
        // An explicit source given to the constructor wins; otherwise the label depends on whether
        // this is a live exception or the banked file.
        report.CrashSource = _source ?? ( _exception != null ? "Crash" : "LastCrashFile" );
        if ( IncludeDiagnostics )
        {
          // Diagnostics are added only inside the crash section. With the crash box unticked they
          // are not sent, even when IncludeDiagnostics is true.
          Diagnostics.ApplyTo( report );
          EnsureDiagnosticsLoaded();
          report.RecentExceptions = _redactedRecentExceptions;
          report.UserActionLog = _redactedUserActionLog;
        }
      }

      return report;
    }

    /// <summary>System diagnostics, captured on first use.</summary>
    private DiagnosticsSnapshot Diagnostics => _diagnostics ?? ( _diagnostics = DiagnosticsSnapshot.Capture() );

    /// <summary>Stable per-PC pseudonymous install id (AppData file; falls back to a session id).</summary>
    private string InstallationId => _installationId ?? ( _installationId = InstallationIdentity.GetOrCreate() );

    /// <summary>Device-specific values to redact from the report text, collected on first use.</summary>
    private IReadOnlyList<string> DeviceSecrets => _deviceSecrets ?? ( _deviceSecrets = DeviceSensitiveValues.Collect() );

    /// <summary>
    /// Fills the redacted exception/crash text once. A live exception (manual catch or
    /// fatal crash) wins over the banked last-crash file.
    /// </summary>
    private void EnsureCrashLoaded()
    {
      if ( _crashLoaded )
        return;
      // The flag is set before loading, so a throw during loading leaves null fields and the load
      // is never repeated.
      _crashLoaded = true;

      if ( _exception != null )
      {
        _redactedExceptionText = _redactor.Redact( ExceptionTextFormatter.Format( _exception ), DeviceSecrets );
        // The raw text includes inner exceptions, and flattening first puts every inner exception
        // of a nested aggregate in one list.
        _redactedCrashRaw = _redactor.Redact( FullExceptionText( _exception ), DeviceSecrets );
        return;
      }

      // An unreadable or absent file gives an empty string here, so parsing always gets a non-null
      // input.
      CrashRecord crash = CrashRecord.Parse( ReadCrashFile() );
      _manualCrashExceptionType = crash.ExceptionType;
      _redactedExceptionText = _redactor.Redact( crash.ExceptionText, DeviceSecrets );
      // CrashRaw stays null for the crash-file path.
      _redactedCrashRaw = null;
    }

    /// <summary>Recent app history (rolling log tail + session action log), read on first use of a crash/feedback report.</summary>
    private void EnsureDiagnosticsLoaded()
    {
      if ( _diagnosticsLoaded )
        return;
      _diagnosticsLoaded = true;

      _redactedRecentExceptions = _redactor.Redact( SerilogTailReader.ReadRecentExceptions( MAX_RECENT_EXCEPTIONS ), DeviceSecrets );
      _redactedUserActionLog = UserActionLogCollector.Collect( MAX_RECENT_USER_LOGS, _redactor, DeviceSecrets );
    }

    /// <summary>
    /// Full exception text; aggregate exceptions are flattened first.
    /// </summary>
    private static string FullExceptionText( Exception exception )
    {
      try
      {
        if ( exception is AggregateException aggregate )
          return aggregate.Flatten().ToString();
        return exception.ToString();
      }
      catch
      {
        return string.Empty;
      }
    }

    /// <summary>True when App_Global.CRASHREPORT_FILE_PATH points at an existing banked crash file.</summary>
    private static bool CrashFileExists()
    {
      try
      {
        string path = App_Global.CRASHREPORT_FILE_PATH;
        return !string.IsNullOrEmpty( path ) && System.IO.File.Exists( path );
      }
      catch
      {
        return false;
      }
    }

    /// <summary>Returns the banked crash file content, or an empty string.</summary>
    private static string ReadCrashFile()
    {
      try
      {
        string path = App_Global.CRASHREPORT_FILE_PATH;
        if ( string.IsNullOrEmpty( path ) || !System.IO.File.Exists( path ) )
          return string.Empty;
        string content = System.IO.File.ReadAllText( path );
        // Keeps the head of the file, where the crash header lives. Example: a 50000-character
        // file keeps characters 0 to 39999.
        return content.Length > MAX_CRASH_FILE_CHARS ? content.Substring( 0, MAX_CRASH_FILE_CHARS ) : content;
      }
      catch
      {
        return string.Empty;
      }
    }

    private static string SafeAssemblyVersion()
    {
      try
      {
        return Assembly.GetExecutingAssembly().GetName().Version.ToString();
      }
      catch
      {
        return string.Empty;
      }
    }

    /// <summary>Application data folder root (file logs).</summary>
    private static string GetDataRoot()
    {
      return System.IO.Path.Combine(
        Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "Simuland.v4" );
    }

    private static string SafeGet( Func<string> getter )
    {
      try
      {
        return getter();
      }
      catch
      {
        return null;
      }
    }

    private static void AppendPreview( StringBuilder sb, string label, string value )
    {
      if ( string.IsNullOrEmpty( value ) )
        return;

      string shown = value.Length <= PREVIEW_DISPLAY_CLAMP
        ? value
        : value.Substring( 0, PREVIEW_DISPLAY_CLAMP ) + $"\r\n… ({value.Length} chars total)";
      sb.Append( "• " ).Append( label ).Append( ":\r\n" ).Append( shown ).Append( "\r\n\r\n" );
    }

  }

}
