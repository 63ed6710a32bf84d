using System.Linq;
using IXNEREN.Controls;
using IXNEREN.Simuland4.Devices.Migration;
using IXNEREN.Translates;
using Xunit;

namespace Simuland4.Tests
{
    // 001's windows (the migration report with its Excel export, the firmware list with its
    // missing/excess file check) derive from Window, and its form view models from VM_BaseForm,
    // which holds a Window: none of them loads without WPF. What runs here is the report's rows
    // and the comparer that orders their groups.
    public class ControlsTests
    {
        // A migration report's entries become grid rows: the grids group them by the category
        // text and order the groups with the window's comparer (the known categories in the given
        // order, case ignored, anything else after them); the Excel export picks a sheet's rows by
        // the category's enum name.
        [Fact]
        public void MigrationReportRowsGroupAndExportByCategory()
        {
            var migrated = MigrationReportEntry.Migrated("IpConfig", "Address");
            migrated.ConfigDisplayName = "IP";
            migrated.PropertyDisplayName = "Address";
            migrated.SourceValueText = "10.0.0.1";
            migrated.DestValueText = "10.0.0.2";
            var report = new MigrationReport(new[]
            {
                MigrationReportEntry.Warning("VlanConfig", "Id", "clamped"),
                MigrationReportEntry.Critical("IpConfig", "Mask", "lost"),
                migrated,
                MigrationReportEntry.Info("SnmpConfig", null, "section missing"),
            });

            var rows = report.Entries.Select(e => new MigrationReportRow(e)).ToList();

            Assert.Equal(new[] { "Warning", "Critical", "Migrated", "Info" }, rows.Select(r => r.CategoryCode));
            Assert.Equal(new[] { TM_Text.MigrationWarning, TM_Text.MigrationCritical, TM_Text.MigrationMigrated, TM_Text.MigrationInfo }, rows.Select(r => r.Category));
            Assert.Equal(new[] { 1, 0, 2, 3 }, rows.Select(r => r.CategoryOrder));
            Assert.Equal(new[] { "IP", "Address", "10.0.0.1", "10.0.0.2", null }, new[] { rows[2].ConfigDisplayName, rows[2].PropertyDisplayName, rows[2].SourceValue, rows[2].DestValue, rows[2].Detail });
            // Without display texts the row shows the entry's keys.
            Assert.Equal(new[] { "SnmpConfig", null, "section missing" }, new[] { rows[3].ConfigDisplayName, rows[3].PropertyDisplayName, rows[3].Detail });

            var issues = new CategoryGroupComparer(TM_Text.MigrationCritical, TM_Text.MigrationWarning);
            Assert.True(issues.Compare(rows[1].Category, rows[0].Category) < 0);
            Assert.True(issues.Compare(rows[0].Category, rows[2].Category) < 0);
            Assert.Equal(0, issues.Compare(rows[1].Category.ToUpperInvariant(), rows[1].Category));
            Assert.Equal(0, issues.Compare(null, rows[2].Category));
        }
    }
}
