using System;
using System.IO;
using IXNEREN.Simuland4.Feedback;
using Serilog;
using Xunit;

namespace Simuland4.Tests
{
    public class AppTests
    {
        // Runs body with the user's application-data folder (Mono: XDG_CONFIG_HOME) in a fresh temp
        // folder, so the program's %APPDATA%\Simuland.v4 lands there.
        static void WithAppData(Action<string> body)
        {
            string root = Path.Combine(Path.GetTempPath(), "app-" + Guid.NewGuid().ToString("N"));
            string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
            try
            {
                body(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Simuland.v4"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
                if (Directory.Exists(root)) Directory.Delete(root, true);
            }
        }

        [Fact]
        public void SerilogTailReaderReturnsTheLastEntriesOfTheAppsRollingLog()
        {
            WithAppData(dir =>
            {
                Assert.Null(SerilogTailReader.ReadRecentExceptions(5));

                // The App's logger: the file sink's own line format, rolling daily as rolling-YYYYMMDD.log.
                using (var log = new LoggerConfiguration()
                    .WriteTo.File(Path.Combine(dir, "rolling-.log"), rollingInterval: RollingInterval.Day)
                    .CreateLogger())
                {
                    log.Information("first");
                    log.Warning("second");
                    Exception thrown;
                    try { throw new InvalidOperationException("boom"); }
                    catch (Exception e) { thrown = e; }
                    log.Error(thrown, "third");
                    log.Information("fourth");
                }

                string tail = SerilogTailReader.ReadRecentExceptions(2);
                // Two whole entries, oldest first; the exception's lines stay with their entry.
                Assert.DoesNotContain("second", tail);
                Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3} [+-]\d\d:\d\d \[ERR\] third\r?\nSystem.InvalidOperationException: boom", tail);
                Assert.EndsWith("[INF] fourth", tail);
                Assert.Null(SerilogTailReader.ReadRecentExceptions(0));
            });
        }
    }
}
