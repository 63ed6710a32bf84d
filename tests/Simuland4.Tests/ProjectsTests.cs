/*
 * Tests project export and import through a zip archive with and without a password, decoding and
 * editing of event-matrix rows through the device trees, permission file parsing, loading a
 * project list, Geutebruck event leaves and the add-device tree. xUnit builds a new instance for
 * each test, so each test gets its own temporary directory from the constructor, and Dispose
 * deletes it. WriteFile and ParseFor feed the permission tests, and ExportProject copies a
 * project's files into an archive for the export test.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DeviceGenerator;
using IXNEREN.Devices.Resources;
using IXNEREN.Projects;
using IXNEREN.Projects.Device;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;
using ShareIxneren.Devices;
using Xunit;

namespace Simuland4.Tests
{
    public class ProjectsTests : IDisposable
    {
        /// <summary>
        /// The Guid in "N" format gives 32 hex digits without hyphens, so parallel runs never share
        /// a directory.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "prjtests_" + Guid.NewGuid().ToString("N"));

        public ProjectsTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // Only IOException is swallowed, so a file still held open does not fail a passing
            // test; other exceptions still propagate.
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Returns the full path so the caller can pass it straight to PermissionSettings.Parse.
        /// </summary>
        string WriteFile(string name, string text)
        {
            var path = Path.Combine(_dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Parse runs before the user and product type are set; the tests then read FilteredList,
        /// AllowAll and DenyAll for that user and product type.
        /// </summary>
        static PermissionSettings ParseFor(string path, string user, ProductType type)
        {
            var p = new PermissionSettings();
            p.Parse(path);
            p.FilteredUsername = user;
            p.ProductType = type;
            return p;
        }

        // The export reads each project file the way Storage_Directory does, with "/" for Mono.
        static void ExportProject(Storage_ExportZipFile export, Cfg_ProjectSmall project)
        {
            foreach (var f in project.GetProjectFiles())
            {
                // The whole file is copied into the entry's write stream before SaveFile, so
                // SaveFile receives complete content.
                var bytes = File.ReadAllBytes(Path.Combine(project.RootDir, f.SubDir, f.FileName));
                f.StreamWrite.Write(bytes, 0, bytes.Length);
                export.SaveFile(f);
            }
        }

        [Fact]
        public void ProjectExportedToAnArchiveImportsBackWithItsPassword()
        {
            // Rooting the list at the test directory makes CreateProject build the project folder
            // inside it.
            var list = new Cfg_ProjectList { RootDir = _dir };
            var project = new Cfg_ProjectSmall { ProjectName = "site", Description = "north gate" };
            list.CreateProject(project);
            // Each content string contains its file name, so every decrypted file can be matched
            // to the file it came from.
            var files = new[] { "list.dev.sim4", "options.sim4p", "0000000007.sml.sim4" };
            foreach (var name in files)
                File.WriteAllText(Path.Combine(project.ProjectDirFull, name), "<data of " + name + "/>");

            const string password = "gate 7";
            var zip = Path.Combine(_dir, "export.zip");
            var export = Storage_ExportZipFile.Create(zip);
            export.IsEnabledCrypt = true;
            // The archive keeps the SHA-256 of the UTF-8 password for checking, while CryptSHA256
            // holds the key from GetCryptKey that actually encrypts the data.
            export.PasswordSHA256 = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(password));
            export.CryptSHA256 = File_Base.GetCryptKey(password);
            ExportProject(export, project);
            // The archive is closed before Open reads it back.
            export.Close();

            var import = Storage_ExportZipFile.Open(zip);
            // Reopening recovers the crypt flag and the password hash without any key being set.
            Assert.True(import.IsEnabledCrypt);
            Assert.Equal(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(password)), import.PasswordSHA256);
            var all = import.GetFiles().OfType<File_Sim4>().ToArray();
            // The descriptor is stored without encryption, so projects can be listed before the
            // password is asked for.
            var descriptor = all.Single(f => f.SubDir.Length == 0);
            import.LoadFile(descriptor);
            var imported = Cfg_ProjectSmall.Load(descriptor.StreamRead);
            Assert.Equal("site", imported.ProjectName);
            Assert.Equal("north gate", imported.Description);

            // Data files are those under the imported project's directory; both sides are sorted
            // because archive order is not asserted.
            var data = all.Where(f => f.SubDir == imported.ProjectDir).ToArray();
            Assert.Equal(files.OrderBy(n => n), data.Select(f => f.FileName).OrderBy(n => n));
            import.CryptSHA256 = File_Base.GetCryptKey(password);
            foreach (var f in data)
            {
                import.LoadFile(f);
                Assert.Equal("<data of " + f.FileName + "/>", Encoding.UTF8.GetString(f.StreamRead.ToArray()));
            }

            // A wrong password does not decrypt the project files.
            var wrong = Storage_ExportZipFile.Open(zip);
            wrong.CryptSHA256 = File_Base.GetCryptKey("gate 8");
            // Picks the first data file, because the descriptor (empty SubDir) would load without
            // the key. If nothing is thrown, ex is null, both checks fail and the message prints
            // as empty.
            var ex = Record.Exception(() => wrong.LoadFile(wrong.GetFiles().OfType<File_Sim4>().First(f => f.SubDir.Length > 0)));
            Assert.True(ex is CryptographicException || ex is InvalidDataException, ex?.ToString());

            // Without a password the archive carries no password hash and plain files.
            var plainZip = Path.Combine(_dir, "plain.zip");
            // IsEnabledCrypt is left unset here, so the files are stored plain.
            var plain = Storage_ExportZipFile.Create(plainZip);
            ExportProject(plain, project);
            plain.Close();
            var plainImport = Storage_ExportZipFile.Open(plainZip);
            Assert.False(plainImport.IsEnabledCrypt);
            Assert.Null(plainImport.PasswordSHA256);
            // No CryptSHA256 is set, yet the file loads with its original text.
            var listFile = plainImport.GetFiles().OfType<File_Sim4>().Single(f => f.FileName == "list.dev.sim4");
            plainImport.LoadFile(listFile);
            Assert.Equal("<data of list.dev.sim4/>", Encoding.UTF8.GetString(listFile.StreamRead.ToArray()));
        }

        [Fact]
        public void EventMatrixRowReadsAndEditsThroughTheDeviceTrees()
        {
            // The trees that Em_Common.CreateTree builds for a device with Modbus slave registers
            // and an EXP-C bus (default counts: 16 coils, 8 words).
            var ec = new Em_Common { Cfgs = new IKey[0] };
            // Each tree starts with the None entry, so the Modbus slave branch becomes SubItems[1]
            // and the EXP-C branches follow None on the output side.
            ec.Inp = new Em_TreeItem();
            Em_CreateInNone.None(ec.Inp, ec);
            Em_CreateInModbusSlave.ModbusSlave(ec.Inp, ec);
            ec.Outp = new Em_TreeItem();
            Em_CreateOutNone.None(ec.Outp, ec);
            Em_CreateOutExp.Exp(ec.Outp, ec);
            Em_CreateOutExpRaw.ExpRaw(ec.Outp, ec);

            // The 32-bit entries pair neighbouring words, so 8 words give 7 pairs, the last
            // pairing word 8 with word 7.
            var registers = ec.Inp.SubItems[1].SubItems;
            // 16 coils, 8 16-bit words, 7 32-bit word pairs.
            Assert.Equal(16 + 8 + 7, registers.Count);
            Assert.Equal("HOLDING 8, 7 (4x) (32bit)", registers.Last().Desc);

            // Input: Modbus slave, 16-bit holding register 3, Direct, Zero. Output: EXP-C BIN
            // device 2 output 3 (k * 6 + l = 1 * 6 + 2), Override On, Reset.
            byte expc = (byte)StaticCode.OutSource.EXPC;
            // The first four bytes select the input and the last four the output; 8 encodes device
            // and output as k * 6 + l with zero-based k = 1 and l = 2.
            var row = new RemapRow(new byte[] { 23, 130, 2, 1, expc, 8, (byte)StaticCode.RelayMode.OvrrideOn, (byte)StaticCode.OvrrideValue.RVR });
            var ev = new VM_EventVal(ec) { Val = row };
            Assert.Equal("MODBUS Slave:HOLDING 3 (4x) (16bit):Direct:Zero", ev.InString);
            Assert.Equal("EXP-C BIN:DEV2/OUT3:Override On:Reset", ev.OutString);
            // Each byte is shown as two hex digits: 23 becomes 17, 130 becomes 82, and the two
            // relay bytes show as 04 and 01.
            Assert.Equal("17:82:02:01: " + expc.ToString("X2") + ":08:04:01", ev.BytesString);

            // Picking another output takes the first complete code below it.
            ev.Outp.MyItems[1].SelectedIndex = 0;
            Assert.Equal("EXP-C BIN:DEV1/OUT1:Set only", ev.OutString);
            Assert.Equal(new byte[] { expc, 0, 0, 0 }, ((RemapRow)ev.Val).RowBytes.Skip(4));

            // A code that no tree holds shows the NONE entry.
            var unknown = new VM_EventVal(ec) { Val = new RemapRow(new byte[] { 23, 199, 2, 0, 0, 0, 0, 0 }) };
            Assert.Equal("NONE", unknown.InString);
            Assert.Equal("NONE", unknown.OutString);
        }

        [Fact]
        public void PermissionSettingsParseGivesEachUserItsSectionsAndFlags()
        {
            // A general denyAll, two user flag lines before any section, and two sections, each
            // granting different users r or rw.
            var path = WriteFile("rights.txt",
                "# rights of the service team\n" +
                "denyAll\n" +
                "alice = allowAllSwitch\n" +
                "alice, bob = denyAllMios\n" +
                "[Basic]\n" +
                "alice, bob = rw\n" +
                "carol = r\n" +
                "\n" +
                "[Status]\n" +
                "alice = r\n");

            var alice = ParseFor(path, "alice", ProductType.Switch);
            Assert.Equal(new[] { "Basic", "Status" }, alice.FilteredList.Keys.OrderBy(k => k));
            Assert.True(alice.FilteredList["Basic"].CanRead && alice.FilteredList["Basic"].CanWrite);
            Assert.True(alice.FilteredList["Status"].CanRead);
            Assert.False(alice.FilteredList["Status"].CanWrite);
            // The user's own flag for the product type wins over the general denyAll.
            Assert.True(alice.AllowAll);
            Assert.False(ParseFor(path, "alice", ProductType.Mios).AllowAll);
            Assert.False(ParseFor(path, "alice", ProductType.Unknown).AllowAll);

            // Carol has no flag line of her own, so the general denyAll decides, and her only
            // section right is r on Basic.
            var carol = ParseFor(path, "carol", ProductType.Switch);
            Assert.Equal(new[] { "Basic" }, carol.FilteredList.Keys);
            Assert.False(carol.FilteredList["Basic"].CanWrite);
            Assert.True(carol.DenyAll);

            // Without denyAll everything is allowed unless a user line denies it.
            var open = WriteFile("open.txt", "dave = denyAll\n[Basic]\ndave = r\n");
            Assert.False(ParseFor(open, "dave", ProductType.Unknown).AllowAll);
            Assert.True(ParseFor(open, "erin", ProductType.Unknown).AllowAll);
            Assert.Empty(ParseFor(open, "erin", ProductType.Unknown).FilteredList);

            // A product flag line without users applies to every user whose own lines set no flag.
            var switches = WriteFile("switches.txt", "denyAllSwitch\nalice = allowAll\n");
            Assert.False(ParseFor(switches, "erin", ProductType.Switch).AllowAll);
            Assert.True(ParseFor(switches, "erin", ProductType.Mios).AllowAll);
            Assert.True(ParseFor(switches, "alice", ProductType.Switch).AllowAll);
        }

        [Fact]
        public void PermissionSettingsParseRejectsBadRowsWithTheirLine()
        {
            // Line numbers count from 1: "bob rw" is the third line and has no "=".
            var noOperator = WriteFile("bad1.txt", "[Basic]\nalice = r\nbob rw\n");
            var ex = Assert.Throws<InvalidParseException>(() => new PermissionSettings().Parse(noOperator));
            Assert.Equal(3, ex.LineNumber);

            // The user name before "=" is empty.
            var noUser = WriteFile("bad2.txt", "[Basic]\n = rw\n");
            ex = Assert.Throws<InvalidParseException>(() => new PermissionSettings().Parse(noUser));
            Assert.Equal(2, ex.LineNumber);

            // A "]" inside the user name is rejected rather than read as a section end.
            var badKey = WriteFile("bad3.txt", "[Basic]\nalice] = r\n");
            ex = Assert.Throws<InvalidParseException>(() => new PermissionSettings().Parse(badKey));
            Assert.Equal(2, ex.LineNumber);
        }

        [Fact]
        public void PermissionSettingsParseSkipsCommentsInsideASection()
        {
            // The "#" line sits between the header and a rule, yet it neither ends the section nor
            // raises a parse error.
            var path = WriteFile("notes.txt", "[Basic]\n# read only for now\nalice = r\n");
            var alice = ParseFor(path, "alice", ProductType.Unknown);
            Assert.True(alice.FilteredList["Basic"].CanRead);
            Assert.False(alice.FilteredList["Basic"].CanWrite);
        }

        [Fact]
        public void ProjectListWithoutRootDirLoadsNoProjects()
        {
            // With no RootDir set there is no directory to scan; the restored count is not
            // asserted.
            var list = new Cfg_ProjectList();
            list.LoadUserProjects(out int errors, out int restored);
            Assert.Empty(list.MyList);
            Assert.Equal(0, errors);
        }

        [Fact]
        public void GeutebruckEventLeavesEachCarryTheirOwnCode()
        {
            // Two event table configurations give two events under "Event Started", labelled 1 and
            // 2.
            var ec = new Em_Common { Cfgs = new IKey[] { new AppGeutebruckEventsTableV01Config(), new AppGeutebruckEventsTableV01Config() } };
            var tr = new Em_TreeItem();
            Em_CreateInGeutebruck.Geutebruck(tr, ec);
            var started = tr.SubItems[0].SubItems.Single(m => m.Desc == "Event Started").SubItems;
            Assert.Equal(new[] { "1", "2" }, started.Select(e => e.Desc));
            // xUnit compares the two byte collections by content, so each leaf must encode a
            // different code.
            Assert.NotEqual(started[0].Bytes, started[1].Bytes);
        }

        // The add-device tree offers the products with stored default configurations, each in the
        // group of its catalogue entry; each is added as VM_AddDevice.Add and CreateDefault build
        // it: at its last version, with a device class not in development and its configuration.
        [Fact]
        public void AddDeviceTreeOffersTheProductsWithDefaultConfigs()
        {
            // Unfiltered (as with --pUpgrade): the in-development filter looks through every loaded
            // assembly, WPF ones too; IsInDevelopment below asks the same of each device class.
            var tree = Cfg_DeviceTreeItem.GetAllDevicesList(p => false);
            // Returns the Device of every item in the named group that has no subgroup of its own.
            Func<string, Enum[]> leaves = key => tree.Single(g => g.Key == key).Group.Where(i => i.Group == null).Select(i => i.Device).ToArray();
            var switches = leaves(TM_Text.Switches).Cast<ProductIxneren>().ToArray();
            var others = leaves(TM_Text.DeviceTree_Others).OfType<ProductIxneren>().ToArray();
            // The Mios group key is the upper-cased text, and the _NGN variants are left out
            // before the 11 modules are counted.
            var modules = leaves(TM_Text.DeviceTree_Mios.ToUpper()).Cast<ProductMios>().Where(p => !p.ToString().EndsWith("_NGN")).ToArray();
            Assert.Equal(new[] { ProductIxneren.Device200MAdam2, ProductIxneren.Device200MAdam8, ProductIxneren.Device200MEva2,
                ProductIxneren.Device200MEva8, ProductIxneren.Device2G214, ProductIxneren.Device2G214E, ProductIxneren.Device2G2S02F }, switches);
            Assert.Equal(new[] { ProductIxneren.DeviceEipi, ProductIxneren.DeviceObretoDelta1, ProductIxneren.DeviceObretoGamaG1,
                ProductIxneren.DeviceObretoGamaG2, ProductIxneren.DeviceObretoGamaG2E, ProductIxneren.DeviceObretoGamaG3, ProductIxneren.DeviceLan485Mini }, others);
            Assert.Equal(11, modules.Length);

            // Each switch and other product at its last version must have a device class not in
            // development and a non-empty configuration.
            foreach (ProductIxneren p in switches.Concat(others))
            {
                int v = DeviceConfigHelper.GetLastVersion(p);
                Assert.False(DeviceIxneren.GetVirtualDevice(p, v).IsInDevelopment(), p.ToString());
                Assert.NotEmpty(DeviceConfigHelper.GetConfig(p, v));
            }
            // Pins the last configuration version of Device2G214E at 73.
            Assert.Equal(73, DeviceConfigHelper.GetLastVersion(ProductIxneren.Device2G214E));
            Assert.All(modules, p => Assert.NotEmpty(DeviceConfigHelper.GetConfig(p, DeviceConfigHelper.GetLastVersion(p))));
        }
    }
}
