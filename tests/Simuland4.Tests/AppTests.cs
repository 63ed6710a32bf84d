using System;
using System.IO;
using System.Linq;
using System.Reflection;
using IXNEREN.Share;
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

        // The program's own argument table (what ApplicationArgs.Instance parses at start), fed an
        // App command line; the checks follow how the main window reads the arguments.
        static ApplicationArgs ProgramArgs(params string[] commandLine)
        {
            var args = (ApplicationArgs)typeof(ApplicationArgs)
                .GetMethod("SetupApplicationArgs", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            args.ParseCMD(new[] { "Simuland4.exe" }.Concat(commandLine).ToArray());
            return args;
        }

        [Fact]
        public void ProgramArgumentsGiveLoginProjectAndTitleText()
        {
            var args = ProgramArgs("-u", "admin", "extra", "-password", "secret", "-project", "Plant 1", "-doBackup", "--pUpgrade");
            Assert.Equal("admin", args.GetArg("username").GetValues().Single());
            Assert.Equal("secret", args.GetArg("p").GetValues().FirstOrDefault());
            Assert.Equal("Plant 1", args.GetArg("project").GetValues().FirstOrDefault());
            Assert.True(args.IsArgSet("doBackup"));
            Assert.False(args.IsArgSet("allowMacbWd"));
            // Login, project and backup stay out of the window title; the developer switches show.
            Assert.Equal(" --pUpgrade", args.GetCurrentlySetArgsAsText());

            // An option given without a value is set but empty: the window warns with the alias used.
            var bare = ProgramArgs("-project", "-u");
            Assert.True(bare.IsArgSet("project"));
            Assert.Empty(bare.GetArg("project").GetValues());
            Assert.Equal("u", bare.GetArg("username").AliasMatchedWith);
            Assert.Empty(bare.GetArg("username").GetValues());
            Assert.Equal(string.Empty, bare.GetCurrentlySetArgsAsText());
        }
    }
}
