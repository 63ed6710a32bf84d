using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Simuland4;
using IXNEREN.Simuland4.Feedback;
using Serilog;
using Xunit;

namespace Simuland4.Tests
{
    // Runs alone: one test points the user's application-data folder elsewhere for a while.
    [CollectionDefinition("AppData", DisableParallelization = true)]
    public class AppDataCollection { }

    [Collection("AppData")]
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

        const string DefaultAdminHash = "47SHJpz0IBGy+/JSlO+3KGnpNeJms7SDsOFLP9sZiXX=";

        [Fact]
        public void CredentialsFileKeepsTheAdminDefaultAndAStoredUser()
        {
            string path = Path.Combine(Path.GetTempPath(), "credentials-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // First start: no credentials.xml, so the main window starts from an empty table.
                Assert.Null(LoginTable.ReadFromXmlFile(path));
                var logins = new LoginTable();
                logins.CheckAndCreateAdminAccount();
                Assert.True(logins.IsSingleuserMode);
                Assert.False(logins.HasAdminPassword);
                Assert.Equal(PermissionsLevels.Level3, logins.GetAdminAccount().Permission.Level);

                logins.CreateNewUser(new Login("jane", "janeHash") { Permission = new IXNEREN.Simuland4.UserPermission { Level = PermissionsLevels.Level1 } });
                Assert.Throws<LoginTable.UsernameExists>(() => logins.CreateNewUser(new Login("jane", "other")));
                Assert.Throws<LoginTable.EmptyUsername>(() => logins.CreateNewUser(new Login("", "x")));
                logins.Save(path);   // as the user manager saves credentials.xml

                var read = LoginTable.ReadFromXmlFile(path);
                read.CheckAndCreateAdminAccount();
                Assert.Equal(new[] { "admin", "jane" }, read.List.Select(x => x.Username));
                Assert.False(read.IsSingleuserMode);
                Assert.True(read.CheckCredentials("admin", DefaultAdminHash, out Login admin));
                Assert.Same(read.GetAdminAccount(), admin);
                Assert.True(read.CheckCredentials("jane", "janeHash", out Login jane));
                Assert.Equal(PermissionsLevels.Level1, jane.Permission.Level);

                // A wrong password gives the lowest level placeholder, not the stored user.
                Assert.False(read.CheckCredentials("jane", "wrong", out Login failed));
                Assert.NotSame(jane, failed);
                Assert.Equal(PermissionsLevels.Level1, failed.Permission.Level);

                read.GetAdminAccount().PasswordHash = "newAdminHash";
                Assert.True(read.HasAdminPassword);

                File.WriteAllText(path, "<not a login table/>");
                Assert.Null(LoginTable.ReadFromXmlFile(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void InstanceCommandFileIsTheOneTheRunningInstanceReads()
        {
            string root = Path.Combine(Path.GetTempPath(), "inst-" + Guid.NewGuid().ToString("N"));
            var project = new Cfg_ProjectSmall { RootDir = root, ProjectDir = "P1", ProjectName = "P1" };
            string commands = Path.Combine(root, "P1", "commands");
            try
            {
                // The running instance: its resolver watches the open project's commands folder.
                // (Built without its constructor, whose poll timer needs WPF's dispatcher.)
                var resolver = (InstanceCommandResolver)FormatterServices.GetUninitializedObject(typeof(InstanceCommandResolver));
                typeof(InstanceCommandResolver).GetProperty("ProjectSmall", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(resolver, project);
                Action<string> call = name => typeof(InstanceCommandResolver).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(resolver, name == "timer_Tick" ? new object[] { null, null } : null);

                // Requests left from before the start are dropped.
                Directory.CreateDirectory(commands);
                File.WriteAllText(Path.Combine(commands, "stale"), "DoBackup_all\r\n");
                call("ClearCommandsDirectory");
                Assert.False(Directory.Exists(commands));

                // A second start with -doBackup on an open project asks the running one. (The project
                // is found by name in App_Global's list; here it is given directly.)
                var command = new InstanceCommand("P1");
                typeof(InstanceCommand).GetField("_ProjectSmall", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(command, project);
                Assert.True(command.CmdDoBackup());
                string file = Assert.Single(Directory.GetFiles(commands));
                // No byte order mark: the reader compares the first line with "DoBackup_all".
                Assert.Equal("DoBackup_all\r\n", File.ReadAllText(file, new System.Text.UTF8Encoding(false)));
                Assert.Equal(new[] { "DoBackup_all" }, File.ReadAllLines(file));

                // Every command file is consumed on a tick, also one it does not understand.
                File.Delete(file);
                File.WriteAllText(Path.Combine(commands, "other"), "Something_else\r\n");
                call("timer_Tick");
                Assert.Empty(Directory.GetFiles(commands));
            }
            finally
            {
                if (Directory.Exists(root)) Directory.Delete(root, true);
            }
        }

        [Fact]
        public void UserActionLogEntriesWrittenByTheProjectLogAreFormatted()
        {
            string dir = Path.Combine(Path.GetTempPath(), "actions-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // The project's action log (log.csv) as the program writes it.
                var db = new LogDb { LogDir = dir, EnableLogging = true };
                var log = new Log_UserCmdExecute(E_Log_UserCommand.ProjectOpen) { TimeStamp = new DateTime(2026, 7, 17, 12, 34, 56, DateTimeKind.Local) };
                db.Add(log);
                string line = Assert.Single(File.ReadAllLines(Path.Combine(dir, "log.csv")));

                // Collect reads the open project from App_Global (WPF); its entry formatting is called directly.
                var format = typeof(UserActionLogCollector).GetMethod("FormatEntry", BindingFlags.NonPublic | BindingFlags.Static);
                Func<string, string> formatEntry = entry => (string)format.Invoke(null, new object[] { entry });

                string severity = IXNEREN.Translates.Translate.GetEnumString(E_Log_Severity.Informational);
                Assert.Equal($"2026-07-17 12:34 [{severity}] {log.Text}", formatEntry(line));
                // A severity number that names no level is shown as it stands; a short line stays raw.
                Assert.Equal("garbled [42] text", formatEntry("7\tgarbled\t42\ttext\t1"));
                Assert.Equal("7\tonly", formatEntry(" 7\tonly "));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
