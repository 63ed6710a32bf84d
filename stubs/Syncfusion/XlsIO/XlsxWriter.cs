// Stand-in for the Syncfusion Excel library (XlsIO): writes a workbook as an .xlsx package with the Open XML SDK.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Color = System.Drawing.Color;

namespace Syncfusion.XlsIO
{
    internal static class XlsxWriter
    {
        /// <summary>
        /// Saving writes only what this stub keeps: cell text as inline strings, column widths, row
        /// heights, merges, and each cell's font, fill, bottom border and alignment. XlsIO saves
        /// far more of a workbook, such as numbers, formulas and number formats.
        /// </summary>
        public static void Write(Workbook workbook, Stream stream)
        {
            using (var document = SpreadsheetDocument.Create(stream, SpreadsheetDocumentType.Workbook))
            {
                var workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new DocumentFormat.OpenXml.Spreadsheet.Workbook();
                var styles = new Styles();
                var sheets = workbookPart.Workbook.AppendChild(new Sheets());
                uint sheetId = 1;
                foreach (Worksheet sheet in workbook.Sheets)
                {
                    var part = workbookPart.AddNewPart<WorksheetPart>();
                    part.Worksheet = BuildSheet(sheet, styles);
                    sheets.Append(new Sheet { Id = workbookPart.GetIdOfPart(part), SheetId = sheetId++, Name = sheet.Name });
                }
                workbookPart.AddNewPart<WorkbookStylesPart>().Stylesheet = styles.Build();
            }
        }

        private static DocumentFormat.OpenXml.Spreadsheet.Worksheet BuildSheet(Worksheet sheet, Styles styles)
        {
            var worksheet = new DocumentFormat.OpenXml.Spreadsheet.Worksheet();
            if (sheet.ColumnWidths.Count > 0)
                worksheet.Append(new Columns(sheet.ColumnWidths.Select(w => new Column { Min = (uint)w.Key, Max = (uint)w.Key, Width = w.Value, CustomWidth = true })));
            var data = new SheetData();
            // The cells come ordered by row and column; rows with a height but no cells are written too.
            var cells = sheet.Cells.ToLookup(c => c.Key.Row);
            foreach (int r in cells.Select(g => g.Key).Union(sheet.RowHeights.Keys).OrderBy(r => r))
            {
                var row = new Row { RowIndex = (uint)r };
                if (sheet.RowHeights.TryGetValue(r, out double height)) { row.Height = height; row.CustomHeight = true; }
                foreach (var entry in cells[r])
                {
                    var cell = new DocumentFormat.OpenXml.Spreadsheet.Cell { CellReference = Reference(r, entry.Key.Column), StyleIndex = styles.IndexOf(entry.Value.Format) };
                    if (entry.Value.Text != null)
                    {
                        cell.DataType = CellValues.InlineString;
                        cell.InlineString = new InlineString(new Text(entry.Value.Text) { Space = SpaceProcessingModeValues.Preserve });
                    }
                    row.Append(cell);
                }
                data.Append(row);
            }
            worksheet.Append(data);
            if (sheet.Merges.Count > 0)
                worksheet.Append(new MergeCells(sheet.Merges.Select(m => new MergeCell { Reference = Reference(m.Row, m.Column) + ":" + Reference(m.LastRow, m.LastColumn) })));
            return worksheet;
        }

        private static string Reference(int row, int column)
        {
            string letters = "";
            for (; column > 0; column = (column - 1) / 26) letters = (char)('A' + (column - 1) % 26) + letters;
            return letters + row.ToString(CultureInfo.InvariantCulture);
        }

        private static string Hex(Color color) => "FF" + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");

        /// <summary>The fonts, fills, borders and cell formats in use, each stored once.</summary>
        private class Styles
        {
            private readonly List<string> _fonts = new List<string>(), _fills = new List<string> { "none", "gray125" }, _borders = new List<string> { "" };
            private readonly List<(int Font, int Fill, int Border, CellFormat Format)> _formats = new List<(int, int, int, CellFormat)>();
            private readonly List<Font> _fontElements = new List<Font>();
            private readonly List<Fill> _fillElements = new List<Fill>
            {
                new Fill(new PatternFill { PatternType = PatternValues.None }),
                new Fill(new PatternFill { PatternType = PatternValues.Gray125 }),
            };
            private readonly List<Border> _borderElements = new List<Border> { new Border(new LeftBorder(), new RightBorder(), new TopBorder(), new BottomBorder(), new DiagonalBorder()) };
            private readonly Dictionary<string, uint> _xfs = new Dictionary<string, uint>();

            public Styles()
            {
                IndexOf(new CellFormat());
            }

            private static int Add<T>(List<string> keys, List<T> elements, string key, System.Func<T> make)
            {
                int index = keys.IndexOf(key);
                if (index >= 0) return index;
                keys.Add(key);
                elements.Add(make());
                return keys.Count - 1;
            }

            public uint IndexOf(CellFormat f)
            {
                int font = Add(_fonts, _fontElements, string.Join("|", f.Bold, f.Italic, f.Size, f.FontName, f.FontColor), () =>
                {
                    var element = new Font();
                    if (f.Bold) element.Append(new Bold());
                    if (f.Italic) element.Append(new Italic());
                    element.Append(new FontSize { Val = f.Size });
                    element.Append(new DocumentFormat.OpenXml.Spreadsheet.Color { Rgb = Hex(CellFormat.Rgb(f.FontColor)) });
                    element.Append(new FontName { Val = f.FontName });
                    return element;
                });
                int fill = f.Fill == null ? 0 : Add(_fills, _fillElements, Hex(f.Fill.Value), () =>
                    new Fill(new PatternFill(new ForegroundColor { Rgb = Hex(f.Fill.Value) }, new BackgroundColor { Indexed = 64 }) { PatternType = PatternValues.Solid }));
                int border = f.BottomLine == ExcelLineStyle.None ? 0 : Add(_borders, _borderElements, f.BottomLine + "|" + f.BottomColor, () =>
                    new Border(new LeftBorder(), new RightBorder(), new TopBorder(),
                        new BottomBorder(new DocumentFormat.OpenXml.Spreadsheet.Color { Rgb = Hex(CellFormat.Rgb(f.BottomColor)) }) { Style = BorderStyleValues.Thin }, new DiagonalBorder()));
                string key = string.Join("|", font, fill, border, f.Wrap, f.HAlign, f.VAlign);
                if (!_xfs.TryGetValue(key, out uint xf))
                {
                    _xfs[key] = xf = (uint)_formats.Count;
                    _formats.Add((font, fill, border, f.Clone()));
                }
                return xf;
            }

            public Stylesheet Build()
            {
                var xfs = new CellFormats(_formats.Select(x =>
                {
                    var format = new DocumentFormat.OpenXml.Spreadsheet.CellFormat { FontId = (uint)x.Font, FillId = (uint)x.Fill, BorderId = (uint)x.Border, FormatId = 0, NumberFormatId = 0 };
                    if (x.Fill != 0) format.ApplyFill = true;
                    if (x.Border != 0) format.ApplyBorder = true;
                    if (x.Format.Wrap || x.Format.HAlign != ExcelHAlign.HAlignGeneral || x.Format.VAlign != ExcelVAlign.VAlignBottom)
                    {
                        format.ApplyAlignment = true;
                        format.Alignment = new Alignment
                        {
                            WrapText = x.Format.Wrap ? true : (bool?)null,
                            Horizontal = x.Format.HAlign == ExcelHAlign.HAlignCenter ? HorizontalAlignmentValues.Center : (HorizontalAlignmentValues?)null,
                            Vertical = x.Format.VAlign == ExcelVAlign.VAlignCenter ? VerticalAlignmentValues.Center : (VerticalAlignmentValues?)null,
                        };
                    }
                    return format;
                }));
                return new Stylesheet(
                    new Fonts(_fontElements),
                    new Fills(_fillElements),
                    new Borders(_borderElements),
                    new CellStyleFormats(new DocumentFormat.OpenXml.Spreadsheet.CellFormat { FontId = 0, FillId = 0, BorderId = 0, NumberFormatId = 0 }),
                    xfs);
            }
        }
    }
}
