// Stand-in for the Syncfusion Excel library (XlsIO): workbooks of cells with text and formatting, saved as .xlsx through the Open XML SDK.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Syncfusion.XlsIO
{
    public enum ExcelVersion
    {
        Xlsx,
    }

    public enum ExcelHAlign
    {
        HAlignGeneral,
        HAlignCenter,
    }

    public enum ExcelVAlign
    {
        VAlignBottom,
        VAlignCenter,
    }

    public enum ExcelBordersIndex
    {
        EdgeBottom,
    }

    public enum ExcelLineStyle
    {
        None,
        Thin,
    }

    public enum ExcelKnownColors
    {
        Black,
        Grey_25_percent,
        Grey_50_percent,
    }

    public interface IApplication
    {
        ExcelVersion DefaultVersion { get; set; }
        IWorkbooks Workbooks { get; }
    }

    public interface IWorkbooks
    {
        IWorkbook Create(int sheetCount);
    }

    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }
        void SaveAs(Stream stream);
    }

    public interface IWorksheets
    {
        int Count { get; }
        IWorksheet Create(string name);
    }

    public interface IWorksheet
    {
        string Name { get; }
        IRange Range { get; }
        void SetRowHeight(int row, double height);
    }

    /// <summary>A block of cells; the indexers give ranges of the same sheet by address or 1-based row and column.</summary>
    public interface IRange
    {
        IRange this[string address] { get; }
        IRange this[int row, int column] { get; }
        IRange this[int row, int column, int lastRow, int lastColumn] { get; }
        string Text { get; set; }
        IStyle CellStyle { get; }
        void Merge();
        void AutofitColumns();
    }

    public interface IStyle
    {
        IFont Font { get; }
        Color Color { get; set; }
        bool WrapText { get; set; }
        ExcelHAlign HorizontalAlignment { get; set; }
        ExcelVAlign VerticalAlignment { get; set; }
        IBorders Borders { get; }
    }

    public interface IFont
    {
        bool Bold { get; set; }
        bool Italic { get; set; }
        double Size { get; set; }
        string FontName { get; set; }
        ExcelKnownColors Color { get; set; }
    }

    public interface IBorders
    {
        IBorder this[ExcelBordersIndex index] { get; }
    }

    public interface IBorder
    {
        ExcelLineStyle LineStyle { get; set; }
        ExcelKnownColors Color { get; set; }
    }

    public class ExcelEngine : IDisposable
    {
        public IApplication Excel { get; } = new Application();

        /// <summary>
        /// Dispose does nothing in this stub, while XlsIO's engine releases its application and the
        /// workbooks opened through it.
        /// </summary>
        public void Dispose()
        {
        }

        private class Application : IApplication, IWorkbooks
        {
            /// <summary>
            /// DefaultVersion is only stored here, and SaveAs writes .xlsx whatever it holds; in
            /// XlsIO the version chooses the format a workbook is saved in.
            /// </summary>
            public ExcelVersion DefaultVersion { get; set; }
            public IWorkbooks Workbooks => this;

            public IWorkbook Create(int sheetCount)
            {
                var workbook = new Workbook();
                for (int i = 1; i <= sheetCount; i++) workbook.Create("Sheet" + i);
                return workbook;
            }
        }
    }

    /// <summary>The format of one cell.</summary>
    internal class CellFormat
    {
        public bool Bold, Italic, Wrap;
        public double Size = 11;
        public string FontName = "Calibri";
        public ExcelKnownColors FontColor = ExcelKnownColors.Black;
        public Color? Fill;
        public ExcelHAlign HAlign;
        public ExcelVAlign VAlign;
        public ExcelLineStyle BottomLine;
        public ExcelKnownColors BottomColor = ExcelKnownColors.Black;

        public CellFormat Clone() => (CellFormat)MemberwiseClone();

        public static Color Rgb(ExcelKnownColors color) =>
            color == ExcelKnownColors.Grey_25_percent ? Color.FromArgb(0xC0, 0xC0, 0xC0) : color == ExcelKnownColors.Grey_50_percent ? Color.FromArgb(0x80, 0x80, 0x80) : Color.Black;
    }

    internal class Cell
    {
        public string Text;
        public CellFormat Format = new CellFormat();
    }

    internal class Workbook : IWorkbook, IWorksheets
    {
        internal readonly List<Worksheet> Sheets = new List<Worksheet>();

        public IWorksheets Worksheets => this;
        public int Count => Sheets.Count;

        public IWorksheet Create(string name)
        {
            var sheet = new Worksheet(name);
            Sheets.Add(sheet);
            return sheet;
        }

        public void SaveAs(Stream stream) => XlsxWriter.Write(this, stream);
    }

    internal class Worksheet : IWorksheet
    {
        internal readonly SortedDictionary<(int Row, int Column), Cell> Cells = new SortedDictionary<(int, int), Cell>();
        internal readonly List<(int Row, int Column, int LastRow, int LastColumn)> Merges = new List<(int, int, int, int)>();
        internal readonly SortedDictionary<int, double> RowHeights = new SortedDictionary<int, double>();
        internal readonly SortedDictionary<int, double> ColumnWidths = new SortedDictionary<int, double>();

        public Worksheet(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public IRange Range => new Range(this, 1, 1, 1048576, 16384);

        public void SetRowHeight(int row, double height) => RowHeights[row] = height;

        internal Cell CellAt(int row, int column)
        {
            if (!Cells.TryGetValue((row, column), out Cell cell)) Cells[(row, column)] = cell = new Cell();
            return cell;
        }

        /// <summary>Whether the cell lies in a merged block without being its top-left cell.</summary>
        internal bool IsHiddenByMerge(int row, int column)
        {
            foreach (var m in Merges)
                if (row >= m.Row && row <= m.LastRow && column >= m.Column && column <= m.LastColumn && (row, column) != (m.Row, m.Column)) return true;
            return false;
        }
    }

    internal class Range : IRange, IStyle, IFont, IBorders, IBorder
    {
        private readonly Worksheet _sheet;
        private readonly int _row, _column, _lastRow, _lastColumn;

        public Range(Worksheet sheet, int row, int column, int lastRow, int lastColumn)
        {
            _sheet = sheet;
            _row = row;
            _column = column;
            _lastRow = lastRow;
            _lastColumn = lastColumn;
        }

        public IRange this[int row, int column] => new Range(_sheet, row, column, row, column);
        public IRange this[int row, int column, int lastRow, int lastColumn] => new Range(_sheet, row, column, lastRow, lastColumn);

        /// <summary>An address such as "B3" or "A1:E1".</summary>
        public IRange this[string address]
        {
            get
            {
                string[] parts = address.Split(':');
                var first = Parse(parts[0]);
                var last = parts.Length > 1 ? Parse(parts[1]) : first;
                return new Range(_sheet, first.Row, first.Column, last.Row, last.Column);
            }
        }

        private static (int Row, int Column) Parse(string reference)
        {
            int column = 0, i = 0;
            for (; i < reference.Length && char.IsLetter(reference[i]); i++) column = column * 26 + char.ToUpperInvariant(reference[i]) - 'A' + 1;
            return (int.Parse(reference.Substring(i)), column);
        }

        private Cell First => _sheet.CellAt(_row, _column);

        private void Each(Action<CellFormat> change)
        {
            for (int r = _row; r <= _lastRow; r++)
                for (int c = _column; c <= _lastColumn; c++) change(_sheet.CellAt(r, c).Format);
        }

        /// <summary>Setting the text fills every cell of the range that a merge does not cover.</summary>
        public string Text
        {
            get => First.Text;
            set
            {
                for (int r = _row; r <= _lastRow; r++)
                    for (int c = _column; c <= _lastColumn; c++)
                        if (!_sheet.IsHiddenByMerge(r, c)) _sheet.CellAt(r, c).Text = value;
            }
        }

        public void Merge()
        {
            _sheet.Merges.Add((_row, _column, _lastRow, _lastColumn));
            for (int r = _row; r <= _lastRow; r++)
                for (int c = _column; c <= _lastColumn; c++)
                    if (_sheet.IsHiddenByMerge(r, c) && _sheet.Cells.TryGetValue((r, c), out Cell cell)) cell.Text = null;
        }

        /// <summary>Sizes each column of the range to its longest text, in characters of the cell's font.</summary>
        public void AutofitColumns()
        {
            for (int c = _column; c <= _lastColumn; c++)
            {
                double width = 0;
                for (int r = _row; r <= _lastRow; r++)
                    if (!_sheet.IsHiddenByMerge(r, c) && _sheet.Cells.TryGetValue((r, c), out Cell cell) && cell.Text != null)
                        foreach (string line in cell.Text.Split('\n'))
                            width = Math.Max(width, line.Length * cell.Format.Size / 11 * (cell.Format.Bold ? 1.1 : 1) + 2);
                if (width > 0) _sheet.ColumnWidths[c] = Math.Min(width, 255);
            }
        }

        public IStyle CellStyle => this;
        public IFont Font => this;
        public IBorders Borders => this;
        public IBorder this[ExcelBordersIndex index] => this;

        public Color Color { get => First.Format.Fill ?? Color.White; set => Each(f => f.Fill = value); }
        public bool WrapText { get => First.Format.Wrap; set => Each(f => f.Wrap = value); }
        public ExcelHAlign HorizontalAlignment { get => First.Format.HAlign; set => Each(f => f.HAlign = value); }
        public ExcelVAlign VerticalAlignment { get => First.Format.VAlign; set => Each(f => f.VAlign = value); }
        public bool Bold { get => First.Format.Bold; set => Each(f => f.Bold = value); }
        public bool Italic { get => First.Format.Italic; set => Each(f => f.Italic = value); }
        public double Size { get => First.Format.Size; set => Each(f => f.Size = value); }
        public string FontName { get => First.Format.FontName; set => Each(f => f.FontName = value); }
        ExcelKnownColors IFont.Color { get => First.Format.FontColor; set => Each(f => f.FontColor = value); }
        public ExcelLineStyle LineStyle { get => First.Format.BottomLine; set => Each(f => f.BottomLine = value); }
        ExcelKnownColors IBorder.Color { get => First.Format.BottomColor; set => Each(f => f.BottomColor = value); }
    }
}
