using System;
using System.IO;
using System.Linq;
using IXNEREN.Projects;
using ShareIxneren.Devices;
using Xunit;

namespace Simuland4.Tests
{
    public class ProjectsTests : IDisposable
    {
        readonly string _dir = Path.Combine(Path.GetTempPath(), "prjtests_" + Guid.NewGuid().ToString("N"));

        public ProjectsTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        string WriteFile(string name, string text)
        {
            var path = Path.Combine(_dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        static PermissionSettings ParseFor(string path, string user, ProductType type)
        {
            var p = new PermissionSettings();
            p.Parse(path);
            p.FilteredUsername = user;
            p.ProductType = type;
            return p;
        }

        [Fact]
        public void PermissionSettingsParseGivesEachUserItsSectionsAndFlags()
        {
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

            var carol = ParseFor(path, "carol", ProductType.Switch);
            Assert.Equal(new[] { "Basic" }, carol.FilteredList.Keys);
            Assert.False(carol.FilteredList["Basic"].CanWrite);
            Assert.True(carol.DenyAll);

            // Without denyAll everything is allowed unless a user line denies it.
            var open = WriteFile("open.txt", "dave = denyAll\n[Basic]\ndave = r\n");
            Assert.False(ParseFor(open, "dave", ProductType.Unknown).AllowAll);
            Assert.True(ParseFor(open, "erin", ProductType.Unknown).AllowAll);
            Assert.Empty(ParseFor(open, "erin", ProductType.Unknown).FilteredList);
        }

        [Fact]
        public void PermissionSettingsParseRejectsBadRowsWithTheirLine()
        {
            var noOperator = WriteFile("bad1.txt", "[Basic]\nalice = r\nbob rw\n");
            var ex = Assert.Throws<InvalidParseException>(() => new PermissionSettings().Parse(noOperator));
            Assert.Equal(3, ex.LineNumber);

            var noUser = WriteFile("bad2.txt", "[Basic]\n = rw\n");
            ex = Assert.Throws<InvalidParseException>(() => new PermissionSettings().Parse(noUser));
            Assert.Equal(2, ex.LineNumber);

            var badKey = WriteFile("bad3.txt", "[Basic]\nalice] = r\n");
            ex = Assert.Throws<InvalidParseException>(() => new PermissionSettings().Parse(badKey));
            Assert.Equal(2, ex.LineNumber);
        }
    }
}
