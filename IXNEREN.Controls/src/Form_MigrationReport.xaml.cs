/*
 * Shows the result of a configuration migration in one window whose mode is picked by which Load
 * method is called after construction. LoadReport and LoadIncompatible fill two grouped grids,
 * issues and migrated entries; LoadSuccess and LoadBlocked shrink the window to a fixed compact
 * size. All displayed state lives in the x_VM view model, which the Load methods write and which
 * the buttons, clipboard copy and Excel export read back. The Excel export rebuilds one sheet per
 * category from the entry lists that PopulateGrids added to the view model.
 */
using IXNEREN.Share.MessageBox;
using IXNEREN.Simuland4.Devices.Migration;
using IXNEREN.Translates;
using Microsoft.Win32;
using Syncfusion.Windows.Shared;
using Syncfusion.XlsIO;
using Syncfusion.UI.Xaml.Grid;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Syncfusion.Windows.Tools.Controls;
using DeviceGenerator;

namespace IXNEREN.Controls
{
	/// <summary>
	/// Migration report window — single window used for both review (Accept/Cancel),
	/// pre-migration confirmation, incompatible summary, and blocked states.
	/// </summary>
	public partial class Form_MigrationReport : ChromelessWindow
	{
		public Form_MigrationReport()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Full migration report with grid detail.
		/// </summary>
		public void LoadReport(MigrationResult result, ProductIxneren srcProduct, int srcVersion, ProductIxneren dstProduct, int dstVersion)
		{
			SetHeaderCounts(result, srcProduct, srcVersion, dstProduct, dstVersion);
			// False selects the full layout with grids rather than the compact summary that
			// LoadSuccess uses.
			x_VM.IsSummaryView = false;
			this.Title = TM_Text.MigrationTitleReview;

			PopulateGrids(result);
		}

		/// <summary>
		/// Incompatible version: shows the full migration report, same layout as review.
		/// </summary>
		public void LoadIncompatible(MigrationResult result, ProductIxneren srcProduct, int srcVersion, ProductIxneren dstProduct, int dstVersion, string reason)
		{
			SetHeaderCounts(result, srcProduct, srcVersion, dstProduct, dstVersion);
			// Unlike LoadReport, both mode flags are set explicitly here; LoadReport leaves
			// IsBlockedView and IsIncompatibleView untouched.
			x_VM.IsSummaryView = false;
			x_VM.IsBlockedView = false;
			x_VM.IsIncompatibleView = true;
			// BlockReason is shared with the blocked mode and here carries the incompatibility
			// reason shown beside the full report.
			x_VM.BlockReason = reason;
			this.Title = TM_Text.MigrationTitleReview;

			PopulateGrids(result);
		}

		/// <summary>
		/// Entries are appended without clearing the lists, and a group description and Loaded
		/// handlers are added on each call, so a window is filled once.
		/// </summary>
		private void PopulateGrids(MigrationResult result)
		{
			var issues = new List<MigrationReportRow>();
			var migrated = new List<MigrationReportRow>();

			foreach (var entry in result.Report.Entries)
			{
				var row = new MigrationReportRow(entry);

				// Only Critical and Warning go to the issues grid; every other category, Migrated
				// and Info included, lands in the migrated grid.
				if (entry.Category == ReportCategory.Critical || entry.Category == ReportCategory.Warning)
					issues.Add(row);
				else
					migrated.Add(row);
			}

			// List.Sort is not stable, so rows with equal CategoryOrder may not keep their report
			// order.
			issues.Sort((a, b) => a.CategoryOrder.CompareTo(b.CategoryOrder));
			migrated.Sort((a, b) => a.CategoryOrder.CompareTo(b.CategoryOrder));

			foreach (var r in issues) x_VM.IssueEntries.Add(r);
			foreach (var r in migrated) x_VM.MigratedEntries.Add(r);

			// Grid grouping by converted category — groups appear but stay collapsed
			SetupGrouping(x_IssuesGrid, new CategoryGroupComparer(
				TM_Text.MigrationCritical, TM_Text.MigrationWarning));
			// Each comparer fixes group order by position in its argument list, e.g. Critical
			// before Warning; the translated names must match the grid's Category values,
			// case-insensitively.
			SetupGrouping(x_MigratedGrid, new CategoryGroupComparer(
				TM_Text.MigrationMigrated, TM_Text.MigrationInfo));

			// Open the first group after grids are loaded
			x_IssuesGrid.Loaded += ui_IssuesGrid_Loaded;
			// The handlers run once on first load, when group views exist. Then, if there are no
			// issues but some migrated rows, the Migrated tab is selected; with both lists empty
			// the first tab stays.
			x_MigratedGrid.Loaded += ui_MigratedGrid_Loaded;

			// Default to Migrated tab when there are no critical/warning issues
			if (x_VM.IssueEntries.Count == 0 && x_VM.MigratedEntries.Count > 0)
				x_ReportTabs.SelectedIndex = 1;
		}

		/// <summary>
		/// Successful migration. Shows a compact confirmation.
		/// </summary>
		public void LoadSuccess(MigrationResult result, ProductIxneren srcProduct, int srcVersion, ProductIxneren dstProduct, int dstVersion)
		{
			SetHeaderCounts(result, srcProduct, srcVersion, dstProduct, dstVersion);
			x_VM.IsSummaryView = true;
			this.Title = TM_Text.MigrationTitleConfirm;

			// Compact dialog — counts + buttons only
			this.MinWidth = 420;
			this.MinHeight = 240;
			this.Width = 520;
			// The height is read once here, so it reflects HasIdentityWarning at this call; a
			// later change does not resize the window.
			this.Height = x_VM.HasIdentityWarning ? 400 : 300;
			// NoResize keeps the compact size fixed, so the MinWidth and MinHeight above only
			// bound the values set here.
			this.ResizeMode = ResizeMode.NoResize;
		}

		/// <summary>
		/// Passes identity data to the ViewModel for confirmation display.
		/// </summary>
		public void SetIdentity(string sourceSerial, string sourceMac,
			string destSerial, string destMac)
		{
			x_VM.SourceSerial = sourceSerial;
			x_VM.SourceMac = sourceMac;
			x_VM.DestSerial = destSerial;
			x_VM.DestMac = destMac;
		}

		/// <summary>
		/// Copies the four report counts and the product and version pair for the header;
		/// LoadBlocked has no result, so it sets only the product and version fields itself.
		/// </summary>
		private void SetHeaderCounts(MigrationResult result, ProductIxneren srcProduct, int srcVersion, ProductIxneren dstProduct, int dstVersion)
		{
			x_VM.SourceProduct = srcProduct;
			x_VM.SourceVersion = srcVersion;
			x_VM.DestProduct = dstProduct;
			x_VM.DestVersion = dstVersion;
			x_VM.MigratedCount = result.Report.MigratedCount;
			x_VM.CriticalCount = result.Report.CriticalCount;
			x_VM.WarningCount = result.Report.WarningCount;
			x_VM.InfoCount = result.Report.InfoCount;
		}

		/// <summary>
		/// Blocked path: migration cannot start.
		/// Shows a compact reason window.
		/// </summary>
		public void LoadBlocked(ProductIxneren srcProduct, int srcVersion, ProductIxneren dstProduct, int dstVersion, string reason)
		{
			x_VM.SourceProduct = srcProduct;
			x_VM.SourceVersion = srcVersion;
			x_VM.DestProduct = dstProduct;
			x_VM.DestVersion = dstVersion;
			x_VM.BlockReason = reason;
			// With CanAccept false and no result, counts and grids keep whatever the view model
			// already holds.
			x_VM.CanAccept = false;
			x_VM.IsBlockedView = true;

			this.Title = TM_Text.MigrationTitleBlocked;

			// Compact reason window
			this.MinWidth = 420;
			this.MinHeight = 240;
			this.Width = 520;
			this.Height = 320;
			this.ResizeMode = ResizeMode.NoResize;
		}

		/// <summary>
		/// Wires up row-grouping by the <c>Category</c> column and sets the
		/// comparer that orders the groups.
		/// Groups remain collapsed by default.
		/// </summary>
		private static void SetupGrouping(SfDataGrid grid, IComparer<object> comparer)
		{
			// Groups on the column named Category; the comparer orders the group keys, not the
			// rows inside each group.
			grid.GroupColumnDescriptions.Add(new GroupColumnDescription
			{
				ColumnName = "Category",
				Comparer = comparer
			});

		}
		private void ui_IssuesGrid_Loaded(object sender, RoutedEventArgs e)
		{
			// Unsubscribing first keeps a later Loaded event from expanding the group again after
			// the user collapsed it.
			x_IssuesGrid.Loaded -= ui_IssuesGrid_Loaded;
			ExpandFirstGroup(x_IssuesGrid);
		}

		private void ui_MigratedGrid_Loaded(object sender, RoutedEventArgs e)
		{
			x_MigratedGrid.Loaded -= ui_MigratedGrid_Loaded;
			ExpandFirstGroup(x_MigratedGrid);
		}

		/// <summary>
		/// Expands the first group header in the grid (e.g. "Critical")
		/// so its rows show by default while grouping is still available.
		/// </summary>
		private static void ExpandFirstGroup(SfDataGrid grid)
		{
			// Returns when the grid has no view or top-level group yet, or when there are no
			// groups because the list is empty.
			if (grid.View?.TopLevelGroup?.Groups == null ||
				((Syncfusion.Data.Group)grid.View.TopLevelGroup).Groups.Count == 0)
				return;

			// Groups[0] is first in comparer order, e.g. Critical; when no Critical rows exist,
			// Warning is the first group.
			grid.ExpandGroup(((Syncfusion.Data.Group)grid.View.TopLevelGroup).Groups[0]);
		}

		private void ui_Ok_Click(object sender, RoutedEventArgs e)
		{
			// Only OK sets IsClosed, which separates acceptance from Cancel or closing through the
			// window chrome.
			x_VM.IsClosed = true;
			Close();
		}

		private void ui_Cancel_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		private void ui_CopyReport_Click(object sender, RoutedEventArgs e)
		{
			Clipboard.SetText(x_VM.BuildClipboardText());
		}

		// ─────────────────────────────────────────────────────────────
		// Excel export — one worksheet per category
		// ─────────────────────────────────────────────────────────────

		private void ui_ExportExcel_Click(object sender, RoutedEventArgs e)
		{
			// The default name uses the enum names of both products, e.g. Migration_A_to_B, and
			// the filter limits the choice to .xlsx.
			var dlg = new SaveFileDialog
			{
				Filter = "Excel (*.xlsx)|*.xlsx",
				FileName = string.Format(CultureInfo.InvariantCulture,
					"Migration_{0}_to_{1}", x_VM.SourceProduct, x_VM.DestProduct)
			};

			// ShowDialog returns a nullable bool; false or null both mean the user cancelled.
			if (dlg.ShowDialog() != true) return;

			try
			{
				ExportToExcel(dlg.FileName);

				// After a successful save the containing folder opens in Explorer, quoted so paths
				// with spaces stay one argument; any failure in saving or launching is reported
				// through the message box below.
				var dir = System.IO.Path.GetDirectoryName(dlg.FileName);
				if (Directory.Exists(dir))
					Process.Start("explorer.exe", "\"" + dir + "\"");
			}
			catch (Exception ex)
			{
				WPFMessageBox.Show(ex.Message, TM_Text.ConfigurationMigration,
					IXNEREN.Share.MessageBox.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
			}
		}

		private void ExportToExcel(string filePath)
		{
			using (var excelEngine = new ExcelEngine())
			{
				var application = excelEngine.Excel;
				application.DefaultVersion = ExcelVersion.Xlsx;
				// The workbook starts with no sheets, so only categories that have rows produce
				// one.
				var workbook = application.Workbooks.Create(0);

				string header = string.Format(CultureInfo.InvariantCulture,
					"{0} {1}  →  {2} {3}", TM_Text.MigrationSource, x_VM.SourceText, TM_Text.MigrationDestination, x_VM.DestText);

				// Array order sets sheet order. Color is the banded row fill and HeaderColor the
				// column header fill, both six-digit hex strings for ParseColor.
				var categories = new[]
				{
					new
					{
						Name = TM_Text.MigrationCritical,
						Color = "#FDE8E8",
						HeaderColor = "#F8B4B4",
						HelpText = TM_Text.MigrationIssuesInfoLine2,
						Rows = FilterByCategory(x_VM.IssueEntries, ReportCategory.Critical)
					},
					new
					{
						Name = TM_Text.MigrationWarning,
						Color = "#FEF3E2",
						HeaderColor = "#FAD9A1",
						HelpText = TM_Text.MigrationIssuesInfoLine3,
						Rows = FilterByCategory(x_VM.IssueEntries, ReportCategory.Warning)
					},
					new
					{
						Name = TM_Text.MigrationMigrated,
						Color = "#E8F5E9",
						HeaderColor = "#A5D6A7",
						HelpText = TM_Text.MigrationMigratedInfoLine2,
						Rows = FilterByCategory(x_VM.MigratedEntries, ReportCategory.Migrated)
					},
					new
					{
						Name = TM_Text.MigrationInfo,
						Color = "#E3F2FD",
						HeaderColor = "#90CAF9",
						HelpText = TM_Text.MigrationMigratedInfoLine3,
						Rows = FilterByCategory(x_VM.MigratedEntries, ReportCategory.Info)
					}
				};

				foreach (var cat in categories)
				{
					if (cat.Rows.Count == 0) continue;

					var sheet = workbook.Worksheets.Create(cat.Name);
					WriteSheet(sheet, header, cat.Name, cat.HelpText, cat.Rows, cat.Color, cat.HeaderColor);
				}

				// When every category is empty, one sheet with just the header line is added so
				// the saved workbook still has a worksheet.
				if (workbook.Worksheets.Count == 0)
				{
					var sheet = workbook.Worksheets.Create(TM_Text.ConfigurationMigration);
					sheet.Range["A1"].Text = header;
					sheet.Range["A1"].CellStyle.Font.Bold = true;
				}

				// File.Create overwrites an existing file at the chosen path.
				using (var stream = File.Create(filePath))
				{
					workbook.SaveAs(stream);
				}
			}
		}

		private static List<MigrationReportRow> FilterByCategory(ObservableCollection<MigrationReportRow> entries, ReportCategory category)
		{
			var result = new List<MigrationReportRow>();
			// Matching is ordinal and case-sensitive, so a row's CategoryCode must equal the enum
			// name exactly, e.g. Warning.
			string catStr = category.ToString();
			foreach (var row in entries)
			{
				if (string.Equals(row.CategoryCode, catStr, StringComparison.Ordinal))
					result.Add(row);
			}
			return result;
		}

		/// <summary>
		/// Rows 1 to 3 are merged across A to E for header, count and help text, row 4 stays blank,
		/// row 5 holds column headers and data starts at row 6.
		/// </summary>
		private static void WriteSheet(IWorksheet sheet, string header, string sheetTitle, string helpText, List<MigrationReportRow> rows, string rowColorHex, string headerColorHex)
		{
			// Row 1 — device identity header
			var headerRange = sheet.Range["A1:E1"];
			headerRange.Merge();
			headerRange.Text = header;
			headerRange.CellStyle.Font.Bold = true;
			headerRange.CellStyle.Font.Size = 12;
			headerRange.CellStyle.Font.FontName = "Segoe UI";

			// Row 2 — category name + count
			var countRange = sheet.Range["A2:E2"];
			countRange.Merge();
			countRange.Text = string.Format(CultureInfo.InvariantCulture, "{0} ({1})", sheetTitle, rows.Count);
			countRange.CellStyle.Font.Size = 10;
			countRange.CellStyle.Font.Bold = true;
			countRange.CellStyle.Font.FontName = "Segoe UI";
			countRange.CellStyle.Font.Color = ExcelKnownColors.Grey_50_percent;

			// Row 3 — category help text, wrapped for readability
			var helpRange = sheet.Range["A3:E3"];
			helpRange.Merge();
			helpRange.Text = helpText;
			helpRange.CellStyle.Font.Size = 9;
			helpRange.CellStyle.Font.Italic = true;
			helpRange.CellStyle.Font.FontName = "Segoe UI";
			helpRange.CellStyle.Font.Color = ExcelKnownColors.Grey_50_percent;
			helpRange.CellStyle.WrapText = true;
			helpRange.CellStyle.HorizontalAlignment = ExcelHAlign.HAlignCenter;
			helpRange.CellStyle.VerticalAlignment = ExcelVAlign.VAlignCenter;
			// Row 3 is given a fixed height in points so the wrapped help text has room, since
			// merged cells are not auto-fitted.
			sheet.SetRowHeight(3, 48);

			// Row 5 — column headers (row 4 left blank for visual separation)
			int colHeaderRow = 5;
			string[] headerNames = { "Config", "Property", TM_Text.MigrationSourceValue, TM_Text.MigrationDestValue, "Detail" };
			for (int c = 1; c <= headerNames.Length; c++)
			{
				var cell = sheet.Range[colHeaderRow, c];
				cell.Text = headerNames[c - 1];
				cell.CellStyle.Font.Bold = true;
				cell.CellStyle.Font.Size = 10;
				cell.CellStyle.Font.FontName = "Segoe UI";
				cell.CellStyle.Color = ParseColor(headerColorHex);
				cell.CellStyle.Borders[ExcelBordersIndex.EdgeBottom].LineStyle = ExcelLineStyle.Thin;
				cell.CellStyle.Borders[ExcelBordersIndex.EdgeBottom].Color = ExcelKnownColors.Grey_25_percent;
			}

			// Data rows — banded fill on alternate rows
			var rowFill = ParseColor(rowColorHex);
			// dataRow starts on the header row and is increased before each write, so the first
			// entry lands on row 6.
			int dataRow = colHeaderRow;
			foreach (var row in rows)
			{
				dataRow++;
				sheet.Range[dataRow, 1].Text = row.ConfigDisplayName;
				sheet.Range[dataRow, 2].Text = row.PropertyDisplayName;
				sheet.Range[dataRow, 3].Text = row.SourceValue;
				sheet.Range[dataRow, 4].Text = row.DestValue;
				sheet.Range[dataRow, 5].Text = row.Detail;

				for (int c = 1; c <= 5; c++)
				{
					sheet.Range[dataRow, c].CellStyle.Font.Size = 10;
					sheet.Range[dataRow, c].CellStyle.Font.FontName = "Segoe UI";
				}

				// Odd sheet rows get the fill: row 6 (first entry) stays plain, row 7 (second
				// entry) is shaded, and so on.
				if (dataRow % 2 == 1)
				{
					for (int c = 1; c <= 5; c++)
						sheet.Range[dataRow, c].CellStyle.Color = rowFill;
				}
			}

			// Auto-fit columns to content
			if (dataRow > colHeaderRow)
			{
				// The fit covers only rows 5 onward, so the long merged text in rows 1 to 3 does
				// not widen column A; with no data rows it is skipped.
				sheet.Range[colHeaderRow, 1, dataRow, 5].AutofitColumns();
			}
		}

		private static System.Drawing.Color ParseColor(string hex)
		{
			// Expects exactly six hex digits after an optional '#'; e.g. "#FDE8E8" gives 253, 232,
			// 232 with full opacity. Fewer digits make Substring throw.
			hex = hex.TrimStart('#');
			int r = int.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
			int g = int.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
			int b = int.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
			return System.Drawing.Color.FromArgb(r, g, b);
		}
	}

	/// <summary>
	/// Grouping comparer that orders category groups by a fixed list.
	/// </summary>
	internal class CategoryGroupComparer : System.Collections.Generic.IComparer<object>
	{
		/// <summary>
		/// Maps each category name to its position in the constructor's list.
		/// </summary>
		private readonly System.Collections.Generic.Dictionary<string, int> _order;

		public CategoryGroupComparer(params string[] orderedCategories)
		{
			// Ignoring case lets a group key match a listed name that differs only in letter case;
			// a repeated name keeps its last index.
			_order = new System.Collections.Generic.Dictionary<string, int>(System.StringComparer.OrdinalIgnoreCase);
			for (int i = 0; i < orderedCategories.Length; i++)
				_order[orderedCategories[i]] = i;
		}

		public int Compare(object x, object y)
		{
			// Keys not in the list, or null, get int.MaxValue, so they sort after every known name
			// and compare equal to one another.
			return GetOrder(x).CompareTo(GetOrder(y));
		}

		private int GetOrder(object key)
		{
			// Group keys arrive as object, so the lookup uses their ToString text.
			string s = key != null ? key.ToString() : null;
			return s != null && _order.TryGetValue(s, out int order) ? order : int.MaxValue;
		}
	}
}
