// Stand-in for the spreadsheet control library (not to be had here): cells named in A1 style, blocks of columns,
// spans set through a cell, frozen rows (held), and tab- and line-separated text put into a block of cells.
using System;
using System.Text.RegularExpressions;

namespace FarPoint.Win.Spread
{
    public partial class Cells
    {
        private static readonly Regex A1 = new Regex(@"^\$?([A-Z]+)\$?(\d+)(?::\$?([A-Z]+)\$?(\d+))?$", RegexOptions.IgnoreCase);

        /// <summary>A cell or block named in A1 style, e.g. "E4" or "E4:F4".</summary>
        public Cell this[string reference]
        {
            get
            {
                var m = A1.Match(reference);
                int row = int.Parse(m.Groups[2].Value) - 1, column = SheetView.ColumnIndex(m.Groups[1].Value);
                return m.Groups[3].Success
                    ? this[row, column, int.Parse(m.Groups[4].Value) - 1, SheetView.ColumnIndex(m.Groups[3].Value)]
                    : this[row, column];
            }
        }
    }

    public partial class Cell
    {
        public int ColumnSpan
        {
            get => sheet.GetSpanCell(Row, Column)?.ColumnCount ?? 1;
            set => sheet.AddSpanCell(Row, Column, RowSpan, value);
        }

        public int RowSpan
        {
            get => sheet.GetSpanCell(Row, Column)?.RowCount ?? 1;
            set => sheet.AddSpanCell(Row, Column, value, ColumnSpan);
        }
    }

    /// <summary>A block of columns: a setter sets each of them.</summary>
    public class ColumnBlock
    {
        private readonly Columns columns;
        private readonly int first, last;
        internal ColumnBlock(Columns columns, int first, int last) { this.columns = columns; this.first = first; this.last = last; }
        public float Width
        {
            get => columns[first].Width;
            set { for (int c = first; c <= last; c++) columns[c].Width = value; }
        }
    }

    public partial class Columns
    {
        public ColumnBlock this[int first, int last] => new ColumnBlock(this, first, last);
    }

    public partial class SheetView
    {
        public int FrozenRowCount { get; set; }

        /// <summary>Puts text split by tabs (columns) and line breaks (rows) into the block, as typed text.</summary>
        public void SetClip(int row, int column, int rowCount, int columnCount, string text)
        {
            var lines = text.Split('\n');
            for (int r = 0; r < Math.Min(rowCount, lines.Length); r++)
            {
                var parts = lines[r].TrimEnd('\r').Split('\t');
                for (int c = 0; c < Math.Min(columnCount, parts.Length); c++)
                    Cells[row + r, column + c].Text = parts[c];
            }
        }

        public void SetClipValue(int row, int column, int rowCount, int columnCount, string text) => SetClip(row, column, rowCount, columnCount, text);
    }
}
