using System.ComponentModel;
using System.Net;
using IXNEREN.Controls;
using IXNEREN.Translates;
using Xunit;

namespace Simuland4.Tests
{
    // IXNEREN.Controls's windows (the migration report with its Excel export, the firmware list with its
    // missing/excess file check) derive from Window, and its form view models from VM_BaseForm,
    // which holds a Window: none of them loads without WPF. What runs here is the comparer that
    // orders the migration report's groups, and the property row behind the Properties grid.
    public class ControlsTests
    {
        // The report's grids group their rows by the category text and order the groups with the
        // window's comparer: the known categories in the given order, case ignored, anything else
        // after them.
        [Fact]
        public void MigrationReportGroupsOrderByCategory()
        {
            var issues = new CategoryGroupComparer(TM_Text.MigrationCritical, TM_Text.MigrationWarning);
            Assert.True(issues.Compare(TM_Text.MigrationCritical, TM_Text.MigrationWarning) < 0);
            Assert.True(issues.Compare(TM_Text.MigrationWarning, TM_Text.MigrationMigrated) < 0);
            Assert.Equal(0, issues.Compare(TM_Text.MigrationCritical.ToUpperInvariant(), TM_Text.MigrationCritical));
            Assert.Equal(0, issues.Compare(null, TM_Text.MigrationMigrated));
        }

        class IpHolder { public IPAddress Ip { get; set; } }

        // The Properties grid hands the typed text to the row's Value; an IPAddress property gets
        // the parsed address.
        [Fact]
        public void PropertyRowTakesTypedIpText()
        {
            var holder = new IpHolder();
            var row = new PropertyInfoExt(TypeDescriptor.GetProperties(holder)["Ip"], holder);
            row.Value = "192.168.1.20";
            Assert.Equal(IPAddress.Parse("192.168.1.20"), holder.Ip);
        }
    }
}
