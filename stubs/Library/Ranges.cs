// Stand-in for the spreadsheet control library (not to be had here): cells found by tag or named in A1 style,
// spans set through a cell, frozen rows, and tab- and line-separated text put into a block of cells.
using System;
using System.Text.RegularExpressions;

namespace FarPoint.Win.Spread
{
    public partial class Cells
    {
        private static readonly Regex A1 = new Regex(@"^\$?([A-Z]+)\$?(\d+)(?::\$?([A-Z]+)\$?(\d+))?$", RegexOptions.IgnoreCase);

        /// <summary>The cell whose Tag equals the text; else a cell or block named in A1 style, e.g. "E4" or "E4:F4"; else null.</summary>
        public Cell this[string reference]
        {
            get
            {
                foreach (var pair in sheet.data)
                    if (Equals(pair.Value.Tag, reference)) return this[pair.Key.Item1, pair.Key.Item2];
                var m = A1.Match(reference);
                if (!m.Success) return null;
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
            get => sheet.GetSpanCell(Row1, Column1)?.ColumnCount ?? 1;
            set => sheet.AddSpanCell(Row1, Column1, RowSpan, value);
        }

        public int RowSpan
        {
            get => sheet.GetSpanCell(Row1, Column1)?.RowCount ?? 1;
            set => sheet.AddSpanCell(Row1, Column1, value, ColumnSpan);
        }
    }

    public partial class SheetView
    {
        public int FrozenRowCount { get => frozenRows; set { frozenRows = value; FpSpread?.Invalidate(); } }
        private int frozenRows;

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
