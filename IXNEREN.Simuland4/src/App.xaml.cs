using IXNEREN.Share;
using Serilog;
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows;

namespace IXNEREN.Simuland4
{
    /// <summary>
    /// The program's start: the rolling log in %APPDATA%\Simuland.v4, the splash screen, the start-up
    /// check of the program's signature, certificate and hashed assemblies, and the main window.
    /// </summary>
    public partial class App : Application
    {
        public static SplashScreen SplashScreen { get; private set; }

        /// <summary>
        /// True when the start-up check found an error; StartupError says which.
        /// </summary>
        public static bool FoundAsmError => StartupError != StartupErrorType.None;

        public static StartupErrorType StartupError { get; private set; }

        /// <summary>
        /// Raised on the UI thread when the start-up check has found an error.
        /// </summary>
        public static event Action OnFoundError;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // The file sink's default line format, "2026-07-17 12:34:56.789 +02:00 [INF] text", is
            // the one Feedback/SerilogTailReader reads back; the file rolls daily (rolling-YYYYMMDD.log).
            Log.Logger = new LoggerConfiguration()
                .WriteTo.File(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), App_Global.APPDATA_DIR_NAME, "rolling-.log"),
                    rollingInterval: RollingInterval.Day)
                .CreateLogger();

            SplashScreen = new SplashScreen("Images/Splash.png");
            SplashScreen.Show(false);

            Task.Run(() => CheckStartup()).ContinueWith(t =>
            {
                StartupError = t.Result;
                if (StartupError != StartupErrorType.None)
                    OnFoundError?.Invoke();
            }, TaskScheduler.FromCurrentSynchronizationContext());

            new Forms.Form_Main().Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            Log.CloseAndFlush();
            base.OnExit(e);
        }

        /// <summary>
        /// Checks the Authenticode signature of Simuland4.exe, then its certificate chain, then every
        /// assembly named by an AssemblyHashAttribute of this assembly against its SHA-256 hash.
        /// </summary>
        private static StartupErrorType CheckStartup()
        {
            StartupErrorType errors = StartupErrorType.None;
            try
            {
                Assembly exe = Assembly.GetExecutingAssembly();
                string exePath = exe.Location;

                if (AuthenticodeVerificationHandler.VerifyExeSig(exePath) != SignatureVerificationResult.Success)
                    errors |= StartupErrorType.Sig;
                else if (AuthenticodeVerificationHandler.VerifyExeCert(new X509Certificate2(X509Certificate.CreateFromSignedFile(exePath))).AuthStatus != FirmwareCheck.AuthenticationStatus.Valid)
                    errors |= StartupErrorType.Cert;

                string dir = Path.GetDirectoryName(exePath);
                foreach (AssemblyHashAttribute asm in exe.GetCustomAttributes<AssemblyHashAttribute>())
                {
                    string path = Path.Combine(dir, asm.AssemblyRelPath);
                    if (!HashUtils.CalculateSHA256(path, out string hash)
                        || !string.Equals(hash, asm.Hash, StringComparison.OrdinalIgnoreCase)
                        || AssemblyName.GetAssemblyName(path).FullName != asm.AssemblyFullName)
                        errors |= StartupErrorType.Dll;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Start-up check failed");
                errors |= StartupErrorType.Exc;
            }
            return errors;
        }
    }
}
