/*
 * Exercises the shared library's helpers: it checks password hashes against the system's crypt(3)
 * and recomputes some by hand, reaches a private password check through reflection, and covers log
 * redaction, argument aliases, the CSV log store, zip storage, firmware grouping, graph search and
 * editing, the file log sink and Base32. Each test that touches disk makes its own GUID-named temp
 * folder and deletes it in finally, so tests never see each other's files. The firmware test
 * writes into the process-wide FwContainer.Instance, so its dictionaries stay set for any later
 * test in the same run. The small Node and Edge doubles and BuildGraph feed the two graph tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using DeviceGenerator;
using IXNEREN.Share;
using Xunit;

namespace Simuland4.Tests
{
    public class ShareTests
    {
        // The system's crypt(3) (libxcrypt) checks the DES, MD5, SHA and bcrypt forms independently.
        [DllImport("libcrypt.so.1", EntryPoint = "crypt")]
        static extern IntPtr SystemCrypt(string key, string setting);

        /// <summary>
        /// The crypt alphabet, where each character's index is its 6-bit value; the phpass check
        /// uses it both to read the round count and to encode the digest.
        /// </summary>
        const string Itoa64 = "./0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";

        [Fact]
        public void CryptGeneratorHashesVerifyForEachType()
        {
            const string pw = "correct horse battery staple";
            // Each pattern fixes the prefix, the salt length and the digest length of one form;
            // Blowfish's 53 is 22 salt characters plus 31 hash characters after the two-digit
            // cost.
            var forms = new Dictionary<CryptGenerator_PasswordHashType, string>
            {
                { CryptGenerator_PasswordHashType.MD5, @"^\$1\$[./0-9A-Za-z]{8}\$[./0-9A-Za-z]{22}$" },
                { CryptGenerator_PasswordHashType.Blowfish, @"^\$2a\$\d\d\$[./0-9A-Za-z]{53}$" },
                { CryptGenerator_PasswordHashType.SHA256, @"^\$5\$[./0-9A-Za-z]{16}\$[./0-9A-Za-z]{43}$" },
                { CryptGenerator_PasswordHashType.SHA512, @"^\$6\$[./0-9A-Za-z]{16}\$[./0-9A-Za-z]{86}$" },
                { CryptGenerator_PasswordHashType.TraditionalDES, @"^[./0-9A-Za-z]{13}$" },
                { CryptGenerator_PasswordHashType.ExtendedDES, @"^_[./0-9A-Za-z]{19}$" },
            };
            foreach (var form in forms)
            {
                var hash = CryptGenerator.GetHash(pw, form.Key);
                Assert.Matches(form.Value, hash);
                // crypt(3) reads the method and salt from the whole hash passed as setting, so the
                // right password must reproduce the hash exactly and a wrong one must not.
                Assert.Equal(hash, Marshal.PtrToStringAnsi(SystemCrypt(pw, hash)));
                Assert.NotEqual(hash, Marshal.PtrToStringAnsi(SystemCrypt("wrong horse battery staple", hash)));
            }
            // The salt is new on each call.
            Assert.NotEqual(CryptGenerator.GetHash(pw, CryptGenerator_PasswordHashType.MD5), CryptGenerator.GetHash(pw, CryptGenerator_PasswordHashType.MD5));

            // Portable phpass: "$P$", the round count, 8 salt characters, MD5 iterated.
            var php = CryptGenerator.GetHash(pw, CryptGenerator_PasswordHashType.PhpPass);
            // After "$P$", one round-count character, 8 salt characters and 22 digest characters
            // make the 31.
            Assert.Matches(@"^\$P\$[./0-9A-Za-z]{31}$", php);
            using (var md5 = MD5.Create())
            {
                var key = Encoding.UTF8.GetBytes(pw);
                // The salt is php[4..11], and the first MD5 runs over the salt followed by the
                // password bytes.
                var h = md5.ComputeHash(Encoding.ASCII.GetBytes(php.Substring(4, 8)).Concat(key).ToArray());
                // The count is 2 raised to the round character's Itoa64 index: 'B' sits at index
                // 13, which gives 8192 further rounds, each hashing the previous digest followed
                // by the password.
                for (int n = 1 << Itoa64.IndexOf(php[3]); n > 0; n--)
                    h = md5.ComputeHash(h.Concat(key).ToArray());
                // The expected string starts from the 12-character prefix of "$P$", the round
                // character and the salt, and the encoded digest is appended to it.
                var sb = new StringBuilder(php.Substring(0, 12));
                // The 16 digest bytes are taken three at a time at i = 0, 3, ..., 15, which makes
                // six groups.
                for (int i = 0; i < 16; i += 3)
                {
                    // Up to three bytes are packed little-endian into v, and bytes past the 16th
                    // count as zero, so the last group holds only h[15].
                    int v = h[i] | (i + 1 < 16 ? h[i + 1] << 8 : 0) | (i + 2 < 16 ? h[i + 2] << 16 : 0);
                    // Each group emits 6-bit characters from the low end, four per group except
                    // the last: for i = 15 the bound is 16 - 15 + 1 = 2, so 5 × 4 + 2 = 22
                    // characters.
                    for (int c = 0; c < Math.Min(4, 16 - i + 1); c++, v >>= 6)
                        sb.Append(Itoa64[v & 0x3f]);
                }
                Assert.Equal(php, sb.ToString());
            }

            // LDAP salted SHA-1: digest then salt, in base64.
            var ldap = CryptGenerator.GetHash(pw, CryptGenerator_PasswordHashType.Ldap);
            Assert.StartsWith("{SSHA}", ldap);
            // The six-character "{SSHA}" prefix is skipped before the base64 decode.
            var raw = Convert.FromBase64String(ldap.Substring(6));
            // The first 20 bytes are the SHA-1 digest and the rest are the salt, so hashing the
            // password bytes followed by that salt must give the digest back.
            using (var sha1 = SHA1.Create())
                Assert.Equal(raw.Take(20), sha1.ComputeHash(Encoding.UTF8.GetBytes(pw).Concat(raw.Skip(20)).ToArray()));

            // None and AES256 have no hashing form behind them here, and both throw.
            Assert.Throws<NotImplementedException>(() => CryptGenerator.GetHash(pw, CryptGenerator_PasswordHashType.None));
            Assert.Throws<NotImplementedException>(() => CryptGenerator.GetHash(pw, CryptGenerator_PasswordHashType.AES256));
        }

        [Fact]
        public void ArgProtectorRefusesWrongPassword()
        {
            // VerifyPassword is private and static, so it is reached through reflection; if it is
            // renamed, verify is null and Invoke throws.
            var verify = typeof(ArgProtector).GetMethod("VerifyPassword", BindingFlags.NonPublic | BindingFlags.Static);
            // Invoke takes its arguments as an object array, so the next call passes null as the
            // single argument rather than passing a null array.
            Assert.False((bool)verify.Invoke(null, new object[] { "not the password" }));
            // A null password makes the key derivation throw; the check answers false.
            Assert.False((bool)verify.Invoke(null, new object[] { null }));
        }

        [Fact]
        public void RedactorHidesRootsPathsSharesAndAddresses()
        {
            // The first argument is the application root and the second the data root, as the
            // <APP> and <DATA> replacements below show.
            var r = new Redactor(@"C:\Program Files\Sim", @"D:\Data\Sim");
            var text = @"open D:\Data\Sim\proj\a.sim from C:\Program Files\Sim\sim.exe" + "\n"
                + @"   at X.Y() in C:\build\src\Foo.cs:line 42" + "\n"
                + @"user C:\Users\jane\Desktop\notes.txt share \\srv\share\dir\f.txt host 192.168.1.20 E:\tmp\x.log";

            // Redact works on the whole multi-line string at once; in the overload with values
            // below, matching ignores case, so "secret42" hides "Secret42".
            var s = r.Redact(text);

            // Root prefixes become <APP> and <DATA>, and a stack-trace source path shrinks to its
            // file name. A profile path becomes <USER> with the rest kept, while a UNC path
            // becomes <unc> as a whole. An address becomes <ip>, and any other drive path becomes
            // <path> with only the file name kept.
            Assert.Equal(@"open <DATA>\proj\a.sim from <APP>\sim.exe" + "\n"
                + "   at X.Y() in Foo.cs:line 42" + "\n"
                + @"user <USER>\Desktop\notes.txt share <unc> host <ip> <path>\x.log", s);
            // Values of three characters or more are redacted wherever they stand; shorter ones are left.
            Assert.Equal("login <redacted> by ab", r.Redact("login Secret42 by ab", new[] { "secret42", "ab" }));
            // Null text comes back as null, not as an empty string.
            Assert.Null(r.Redact(null));
        }

        [Fact]
        public void ApplicationArgsRefusesAnArgWithoutAliasesOrWithATakenOne()
        {
            var args = new ApplicationArgs();
            // This arg registers the aliases "username" and "u", so any arg added later must avoid
            // both.
            args.AddArg(new Arg(new[] { "username", "u" }, PrefixType.Dash, ArgType.OptionWithValues, false, 1, true));

            // An empty alias array throws ArgumentNullException, not ArgumentException.
            Assert.Throws<ArgumentNullException>(() => args.AddArg(new Arg(new string[0], PrefixType.Dash, ArgType.Flag)));
            // "U" collides with the taken "u", which shows that aliases are compared ignoring
            // case.
            Assert.Throws<ArgumentException>(() => args.AddArg(new Arg("U", PrefixType.Dash, ArgType.Flag)));
        }

        [Fact]
        public void LogDbSavesRowsAndLoadGoesOnNumbering()
        {
            var dir = Path.Combine(Path.GetTempPath(), "share-log-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var db = new LogDb { LogDir = dir };
                // EnableLogging starts false, so this row is dropped and takes no row number.
                db.Add(new Log_UserCmdExecute(E_Log_UserCommand.ProjectOpen));
                Assert.Empty(db.Rows);
                db.EnableLogging = true;
                db.Add(new Log_UserCmdExecute(E_Log_UserCommand.ProjectOpen));
                db.Add(new Log_UserCmdDone(E_Log_UserCommand.ProjectOpen));

                // Two saved rows give two lines, so the file has no header, and the dropped row's
                // missing number makes the second saved row number 2.
                var lines = File.ReadAllLines(Path.Combine(dir, "log.csv"));
                Assert.Equal(2, lines.Length);
                // Row, time, severity (syslog number), text, version, log type, command.
                var cols = lines[1].Split('\t');
                // Index 1, the timestamp, varies from run to run and is skipped; the rest must be
                // row 2, severity 6, the row's text, version 1 and the two type codes.
                Assert.Equal(new[] { "2", "6", db.Rows[1].Text, "1", "1001003", "2001001" }, cols.Where((c, i) => i != 1));
                // This guards against both sides of the text comparison above being empty.
                Assert.False(string.IsNullOrEmpty(db.Rows[1].Text));

                var reloaded = new LogDb { LogDir = dir };
                // FileLoad reads the existing file, turns logging on and restores the last row
                // number, and it does not put the old rows back into Rows.
                reloaded.FileLoad();
                Assert.True(reloaded.EnableLogging);
                Assert.Equal(2, reloaded.LastRowNum);
                reloaded.Add(new Log_SystemDeviceAdded("2G018E"));
                // Numbering carries on from 2, so the new row gets 3 and is appended as the third
                // line.
                Assert.Equal(3, reloaded.Rows.Single().RowNum);
                Assert.StartsWith("3\t", File.ReadAllLines(Path.Combine(dir, "log.csv"))[2]);

                // Rows logged while no folder is set are written later, ten at a time.
                var offline = new LogDb { EnableLogging = true };
                // No LogDir is set yet, so all twelve rows wait in memory.
                for (int i = 0; i < 12; i++)
                    offline.Add(new Log_UserCmdDone(E_Log_UserCommand.SearchLan));
                var later = Path.Combine(dir, "later");
                Directory.CreateDirectory(later);
                offline.LogDir = later;
                // Each FileSave writes at most ten pending rows: 10 lines now, then the remaining
                // 2 for 12 in all.
                offline.FileSave();
                Assert.Equal(10, File.ReadAllLines(Path.Combine(later, "log.csv")).Length);
                offline.FileSave();
                Assert.Equal(12, File.ReadAllLines(Path.Combine(later, "log.csv")).Length);
            }
            finally
            {
                // The recursive delete also removes the "later" subfolder.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ZipStorageRoundTripsFiles()
        {
            var dir = Path.Combine(Path.GetTempPath(), "share-zip-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var zipName = Path.Combine(dir, "backup.zip");
                // The archive is written and closed before it is opened again for reading.
                var zip = Storage_ZipFile.Create(zipName);
                // The backslash name holds a subfolder, and the listing below must return it
                // unchanged.
                var main = new File_Binary { FullFilename = @"fw\main.bin" };
                main.StreamWrite.Write(new byte[] { 1, 2, 3, 250 }, 0, 4);
                var text = new File_Binary { FullFilename = "readme.txt" };
                var bytes = System.Text.Encoding.UTF8.GetBytes("hello");
                text.StreamWrite.Write(bytes, 0, bytes.Length);
                zip.SaveFile(main);
                zip.SaveFile(text);
                zip.Close();

                var back = Storage_ZipFile.Open(zipName);
                // The names are sorted before comparing, so the order GetFiles returns does not
                // matter.
                Assert.Equal(new[] { @"fw\main.bin", "readme.txt" }, back.GetFiles().Select(f => f.FullFilename).OrderBy(n => n));
                var loaded = new File_Binary { FullFilename = @"fw\main.bin" };
                back.LoadFile(loaded);
                // All four bytes must come back, including 250, which is above the signed byte
                // range.
                Assert.Equal(new byte[] { 1, 2, 3, 250 }, loaded.StreamRead.ToArray());
                // Equal SHA-1 data hashes on both sides tie the hash to the content, not to the
                // instance.
                Assert.Equal(main.GetDataHash(IXNEREN.Share.Files.E_HashType.SHA1), loaded.GetDataHash(IXNEREN.Share.Files.E_HashType.SHA1));
                // A name that is absent from the archive throws FileNotFoundException rather than
                // giving empty data.
                Assert.Throws<FileNotFoundException>(() => back.LoadFile(new File_Binary { FullFilename = "missing.bin" }));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void FwContainerFindsFirmwaresOfProductFromFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), "share-fw-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var product = ProductIxneren.Device2G018E;
                var other = ProductIxneren.Device2G014;
                // The file names map to version parts, and 1.10 against 1.9 shows whether ordering
                // compares numbers or text.
                var versions = new Dictionary<string, int[]> { { "main_1.2.bin", new[] { 1, 2 } }, { "main_1.10.bin", new[] { 1, 10 } }, { "main_1.9.bin", new[] { 1, 9 } } };
                foreach (var name in versions.Keys)
                    File.WriteAllText(Path.Combine(dir, name), name);
                // Only main_1.9.bin is listed for both products; the other two belong to product
                // alone.
                var found = new DirectoryInfo(dir).GetFiles().Select(f => (FwBase)new FwIxnerenMain(f, new FwVersion(versions[f.Name]),
                    f.Name == "main_1.9.bin" ? new List<ProductIxneren> { product, other } : new List<ProductIxneren> { product }, FwContentType.Tar, FwType.CpuModule, TargetCPU.Main)).ToList();
                // A Mios firmware that reuses main_1.2.bin's file must land in the Mios
                // dictionary, not the Ixneren one.
                found.Add(new FwMiosMain(new FileInfo(Path.Combine(dir, "main_1.2.bin")), new FwVersion("3.1"), new List<ProductMios> { ProductMios.Root }, FwContentType.S19, FwType.ZaltanorMios, TargetCPU.Main));

                var helper = new FwContainerGenerationHelper(dir);
                // One dictionary comes back per FwDatabaseType, and each cast below must match the
                // stored dictionary's type or it throws InvalidCastException.
                var db = helper.GetFilteredFwDictionaries(found);
                // Instance is shared by the whole process; all five databases are assigned before
                // any lookup.
                var container = FwContainer.Instance;
                container.FwIxnerenMainDB = (Dictionary<ProductIxneren, List<FwIxnerenMain>>)db[FwDatabaseType.IxnerenMain];
                container.FwMiosMainDB = (Dictionary<ProductMios, List<FwMiosMain>>)db[FwDatabaseType.MiosMain];
                container.FwIxnerenAppDB = (Dictionary<ProductIxneren, List<FwIxnerenApp>>)db[FwDatabaseType.IxnerenApp];
                container.FwIxnerenPoEDB = (Dictionary<ProductIxneren, List<FwIxnerenPoE>>)db[FwDatabaseType.IxnerenPoe];
                container.FwIxnerenMiseDB = (Dictionary<ProductIxneren, List<FwIxnerenMise>>)db[FwDatabaseType.IxnerenMise];

                // Newest first, numerically (1.10 above 1.9), the newest flagged as latest.
                var fws = container.GetFirmwaresForProduct(product);
                Assert.Equal(new[] { "1.10", "1.9", "1.2" }, fws.Select(f => f.Version.ToString()));
                Assert.Equal(new[] { true, false, false }, fws.Select(f => f.Version.IsLatestFound));
                // The firmware that is listed for two products also heads other's list and is
                // flagged as latest there.
                Assert.Equal(new[] { "1.9" }, container.GetFirmwaresForProduct(other).Select(f => f.Version.ToString()));
                Assert.True(container.GetFirmwaresForProduct(other).Single().Version.IsLatestFound);
                Assert.Equal(new[] { "3.1" }, container.GetFirmwaresForProduct(ProductMios.Root).Select(f => f.Version.ToString()));
                // A product with no firmware gives an empty list, while FwType.None gives null.
                Assert.Empty(container.GetFirmwaresForProduct(ProductIxneren.Device2G014E));
                Assert.Null(container.GetFirmwaresForProduct(FwType.None));
                // The grouped entries are copies: the found instances stay unflagged.
                Assert.DoesNotContain(found, f => f.Version.IsLatestFound);
                // A firmware listed for several products is found once.
                Assert.Equal(3, container.FwsIxnerenFound.Count);

                // Regeneration is due until metadata of the current files is written, and again
                // once a file changes.
                var files = new DirectoryInfo(dir).GetFiles("*.bin").ToList();
                var generated = Path.Combine(dir, "FwGeneratedData.cs");
                File.WriteAllText(generated, "using System;");
                // No metadata has been written yet, so regeneration is due.
                Assert.True(helper.ShouldRegenerateDatabase(files, generated));
                // This records metadata for exactly these files, and the next check compares
                // against it.
                helper.GenerateMetadataFile(files);
                Assert.False(helper.ShouldRegenerateDatabase(files, generated));
                // Appending changes the file's content and length, which makes the stored metadata
                // stale.
                File.AppendAllText(files[0].FullName, "changed");
                Assert.True(helper.ShouldRegenerateDatabase(files, generated));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// This INode double's ToString returns the name, so the tests can sort and compare nodes
        /// by letter.
        /// </summary>
        class Node : INode
        {
            public string Name;
            public State State { get; set; }
            public List<INode> Neighbors { get; set; } = new List<INode>();
            public override string ToString() => Name;
        }

        /// <summary>
        /// This IEdge double allows either end to be null, which gives a loose edge.
        /// </summary>
        class Edge : IEdge
        {
            public INode Head { get; set; }
            public string HeadPort { get; set; }
            public INode Tail { get; set; }
            public string TailPort { get; set; }
            public bool Orientation { get; set; }
            public State State { get; set; }
            /// <summary>
            /// It returns the opposite end for an incident node, and null for a node at neither
            /// end.
            /// </summary>
            public INode GetNeighbor(INode node) => node == Head ? Tail : node == Tail ? Head : null;
            /// <summary>
            /// The copy is shallow: the clone shares its Head and Tail node instances.
            /// </summary>
            public object Clone() => MemberwiseClone();
        }

        /// <summary>
        /// Each character of nodes becomes a node, and each edge string takes its first character
        /// as Head and its second as Tail, so "AB" joins A to B. A repeated node character makes
        /// ToDictionary throw.
        /// </summary>
        static Graph BuildGraph(string nodes, params string[] edges)
        {
            var graph = new Graph();
            var byName = nodes.ToDictionary(c => c, c => new Node { Name = c.ToString() });
            foreach (var n in byName.Values) graph.AddNode(n);
            foreach (var e in edges) graph.AddEdge(new Edge { Head = byName[e[0]], Tail = byName[e[1]] });
            return graph;
        }

        [Fact]
        public void DfsSolverMaxCirclePrefersRingOverLongerPath()
        {
            // Ring A-B-C with a tail C-D-E: the path E-D-C-A-B is longer, but the ring wins.
            var ring = BuildGraph("ABCDE", "AB", "BC", "CA", "CD", "DE").DFS.MaxCircle();
            // The ring comes back closed: three nodes, with the first repeated at the end.
            Assert.Equal(4, ring.Count);
            Assert.Same(ring.First(), ring.Last());
            // Sorting the ring's members makes the check independent of the start node and the
            // direction.
            Assert.Equal("ABC", string.Concat(ring.Take(3).Select(n => n.ToString()).OrderBy(n => n)));

            // Without a ring, the longest path.
            var path = BuildGraph("ABCD", "AB", "BC", "CD").DFS.MaxCircle();
            // A four-node chain gives all four nodes, with none repeated and no closing entry.
            Assert.Equal(4, path.Count);
            Assert.Equal(4, path.Distinct().Count());
            // An empty graph gives an empty result, not null.
            Assert.Empty(new Graph().DFS.MaxCircle());
        }

        [Fact]
        public void GraphInsertsAndRemovesNodesWithTheirEdges()
        {
            var graph = BuildGraph("AB", "AB");
            var a = graph.Nodes[0];
            var b = graph.Nodes[1];
            var split = new Node { Name = "S" };
            // Splitting A-B returns the two new edges that need the new node's ports.
            var parts = graph.InsertNode(split, graph.Edges.Single());
            Assert.Equal(2, parts.Length);
            Assert.All(parts, e => Assert.True(e.Head == split || e.Tail == split));
            Assert.Equal(new[] { a, b }, split.Neighbors.OrderBy(n => n.ToString()));

            // A loose edge gets the new node as its missing end, linked both ways.
            var loose = new Edge { Head = b };
            // This edge has only a Head; inserting a node fills its Tail.
            graph.AddEdge(loose);
            var tail = new Node { Name = "T" };
            graph.InsertNode(tail, loose);
            Assert.Contains(tail, b.Neighbors);
            Assert.Contains(b, tail.Neighbors);

            // An edge with one end left open does not stop a node and its edges being removed.
            graph.AddEdge(new Edge { Tail = a });
            // A loose edge with only Tail = a is present while S is removed, yet RemoveNode still
            // returns true and every edge touching S is gone.
            Assert.True(graph.RemoveNode(split, true));
            Assert.DoesNotContain(graph.Edges, e => e.Head == split || e.Tail == split);
        }

        [Fact]
        public void FileSinkCloseGivesTheCallerItsCultureBack()
        {
            var dir = Path.Combine(Path.GetTempPath(), "share-sink-" + Guid.NewGuid().ToString("N"));
            // Both cultures are saved so that finally can put them back whatever the sink did to
            // them.
            var before = System.Threading.Thread.CurrentThread.CurrentCulture;
            var beforeUI = System.Threading.Thread.CurrentThread.CurrentUICulture;
            try
            {
                // A known culture is set before the sink is made, so the checks after Close can
                // see whether it is still there.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                var sink = new IXNEREN.Share.Logging.FileSink();
                sink.SetSinkDependency(new IXNEREN.Share.Logging.FileSinkDependency(dir, "Rolling.", "log"));
                // IsInitialized must be true once the dependency has been set.
                Assert.True(sink.IsInitialized);
                sink.Close();
                Assert.Equal("en-US", System.Threading.Thread.CurrentThread.CurrentCulture.Name);
                Assert.Equal("en-US", System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = before;
                System.Threading.Thread.CurrentThread.CurrentUICulture = beforeUI;
                // The test never creates dir itself, so Delete throws DirectoryNotFoundException
                // unless the sink made it.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void Base32ConvertsBothWays()
        {
            // Output is padded with "=" to a multiple of eight: six bytes give ten characters plus
            // six pads, and one byte gives two plus six.
            Assert.Equal("MZXW6YTBOI======", Base32Converters.StringToBase32("foobar"));
            Assert.Equal("MY======", Base32Converters.StringToBase32("f"));
            Assert.Equal("foobar", Base32Converters.Base32ToString("MZXW6YTBOI======"));
            // Lowercase input decodes as well.
            Assert.Equal("fo", Base32Converters.Base32ToString("mzxq===="));
            // The round trip through non-ASCII text shows that strings and bytes are converted
            // with the same encoding both ways.
            Assert.Equal("Žluťoučký kůň", Base32Converters.Base32ToString(Base32Converters.StringToBase32("Žluťoučký kůň")));
            // Null encodes to an empty string rather than throwing.
            Assert.Equal(string.Empty, Base32Converters.StringToBase32(null));
            // "1" is outside the A–Z and 2–7 alphabet, so decoding throws FormatException.
            Assert.Throws<FormatException>(() => Base32Converters.Base32ToString("MZ1Q"));
        }
    }
}
