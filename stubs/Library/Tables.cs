// Stand-in for the spreadsheet control library (not to be had here): tables on a sheet. A table holds its style
// name and display flags, and the grid draws its cells plainly by them: a header row, banded rows or columns,
// bold first and last columns, a total row below the range, filter buttons; bands count the rows shown. Built-in style names give colours
// by their family (Light, Medium, Dark) and number; any other name draws no table look.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    public partial class TableView
    {
        private static readonly Color[] Accents =
        {
            Color.FromArgb(64, 64, 64), Color.FromArgb(68, 114, 196), Color.FromArgb(237, 125, 49), Color.FromArgb(165, 165, 165),
            Color.FromArgb(255, 192, 0), Color.FromArgb(91, 155, 213), Color.FromArgb(112, 173, 71)
        };
        internal readonly SheetView sheet;
        private string styleName;
        private Font boldFont;
        private bool headerRowVisible = true, totalRowVisible, firstColumn, lastColumn, bandedRows = true, bandedColumns, filterButtonVisible = true;

        internal TableView(SheetView sheet, string name, CellRange range, string styleName)
        {
            this.sheet = sheet; Name = name; Range = range; this.styleName = styleName;
        }

        public string Name { get; }
        internal CellRange Range { get; }
        public string StyleName { get => styleName; set => Set(ref styleName, value); }
        public bool HeaderRowVisible { get => headerRowVisible; set => Set(ref headerRowVisible, value); }
        public bool TotalRowVisible { get => totalRowVisible; set => Set(ref totalRowVisible, value); }
        public bool FirstColumn { get => firstColumn; set => Set(ref firstColumn, value); }
        public bool LastColumn { get => lastColumn; set => Set(ref lastColumn, value); }
        public bool BandedRows { get => bandedRows; set => Set(ref bandedRows, value); }
        public bool BandedColumns { get => bandedColumns; set => Set(ref bandedColumns, value); }
        public bool FilterButtonVisible { get => filterButtonVisible; set => Set(ref filterButtonVisible, value); }

        private void Set<T>(ref T field, T value)
        {
            field = value;
            ComputedCopy.Changed();
            sheet.FpSpread?.Invalidate();
        }

        /// <summary>Whether a cell lies in the table: its range and, when shown, the total row below it.</summary>
        internal bool Contains(int row, int column)
            => Range.Contains(row, column) || totalRowVisible && row == Range.Row + Range.RowCount && column >= Range.Column && column < Range.Column + Range.ColumnCount;

        /// <summary>The look the style gives a cell of the table: fill, text colour and whether bold; null for no look.</summary>
        internal StyleInfo Look(int row, int column, Font font)
        {
            if (!(Kind() is var (family, accent))) return null;
            bool header = headerRowVisible && row == Range.Row, total = row == Range.Row + Range.RowCount;
            int firstData = headerRowVisible ? Range.Row + 1 : Range.Row;
            int shown = Enumerable.Range(firstData, Math.Max(0, row - firstData)).Count(r => !sheet.rowData.TryGetValue(r, out var line) || line.Visible);
            bool band = bandedRows && shown % 2 == 0 || bandedColumns && (column - Range.Column) % 2 == 0;
            bool bold = header || total || firstColumn && column == Range.Column || lastColumn && column == Range.Column + Range.ColumnCount - 1;
            if (bold && (boldFont == null || boldFont.Name != font.Name || boldFont.Size != font.Size)) boldFont = new Font(font, FontStyle.Bold);
            var look = new StyleInfo { Font = bold ? boldFont : null };
            if (family == "Light")
                look.BackColor = header || total || !band ? Color.Empty : Tint(accent, 0.8);
            else if (family == "Medium")
            {
                look.BackColor = header ? accent : total ? Tint(accent, 0.6) : band ? Tint(accent, 0.6) : Tint(accent, 0.8);
                look.ForeColor = header ? Color.White : Color.Empty;
            }
            else
            {
                look.BackColor = header || total ? Color.Black : band ? accent : Shade(accent);
                look.ForeColor = Color.White;
            }
            return look;
        }

        /// <summary>Draws what the table adds over a cell: header and total lines, filter buttons.</summary>
        internal void Paint(Graphics g, Rectangle r, int row, int column)
        {
            if (!(Kind() is var (_, accent))) return;
            using (var pen = new Pen(accent))
            {
                if (headerRowVisible && row == Range.Row) g.DrawLine(pen, r.Left, r.Bottom - 1, r.Right, r.Bottom - 1);
                if (row == Range.Row + Range.RowCount) { g.DrawLine(pen, r.Left, r.Top, r.Right, r.Top); g.DrawLine(pen, r.Left, r.Top + 2, r.Right, r.Top + 2); }
            }
            if (headerRowVisible && filterButtonVisible && row == Range.Row)
            {
                var box = new Rectangle(r.Right - 16, r.Top + (r.Height - 14) / 2, 14, 14);
                g.FillRectangle(Brushes.WhiteSmoke, box);
                g.DrawRectangle(Pens.Gray, box);
                g.FillPolygon(Brushes.Black, new[] { new Point(box.Left + 4, box.Top + 5), new Point(box.Right - 3, box.Top + 5), new Point(box.Left + 7, box.Top + 9) });
            }
        }

        /// <summary>The style's family and accent colour, or null for a name that is no built-in style.</summary>
        private (string, Color)? Kind()
        {
            var m = Regex.Match(styleName ?? "", @"^TableStyle(Light|Medium|Dark)(\d+)$");
            return m.Success ? (m.Groups[1].Value, Accents[(int.Parse(m.Groups[2].Value) - 1) % Accents.Length]) : ((string, Color)?)null;
        }

        private static Color Tint(Color c, double t)
            => Color.FromArgb((int)(c.R + (255 - c.R) * t), (int)(c.G + (255 - c.G) * t), (int)(c.B + (255 - c.B) * t));

        private static Color Shade(Color c) => Color.FromArgb(c.R * 3 / 4, c.G * 3 / 4, c.B * 3 / 4);
    }

    public class TableStyleCollection
    {
        /// <summary>No style, then the built-in table styles by name.</summary>
        public List<string> BuiltInTableStyleName
            => new[] { "" }.Concat(new[] { ("Light", 21), ("Medium", 28), ("Dark", 11) }
                .SelectMany(f => Enumerable.Range(1, f.Item2).Select(n => "TableStyle" + f.Item1 + n))).ToList();
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(SheetView view, CellRange range) { View = view; Range = range; }
        public SheetView View { get; }
        public CellRange Range { get; }
    }

    public partial class FpSpread
    {
        public bool StatusBarVisible { get; set; }
        public TableStyleCollection TableStyleCollection { get; } = new TableStyleCollection();
        public event SelectionChangedEventHandler SelectionChanged;
    }

    public partial class SheetView
    {
        public TableView AddTable(string name, int row, int column, int rowCount, int columnCount, string styleName)
        {
            ComputedCopy.Changed();
            return tables[name] = new TableView(this, name, new CellRange(row, column, rowCount, columnCount), styleName);
        }

        /// <summary>The table a cell lies in, or null.</summary>
        public TableView GetTable(int row, int column) => tables.Values.FirstOrDefault(t => t.Contains(row, column));

        public void SetActiveCell(int row, int column)
        {
            ActiveRowIndex = row;
            ActiveColumnIndex = column;
            FpSpread?.Invalidate();
        }
    }

    public partial class TableView : GrapeCity.Spreadsheet.ITable
    {
        GrapeCity.Spreadsheet.IRange GrapeCity.Spreadsheet.ITable.Range
            => new GrapeCity.Spreadsheet.Range(sheet, Range.Row, Range.Column, Range.Row + Range.RowCount - 1, Range.Column + Range.ColumnCount - 1);
    }
}

namespace GrapeCity.Spreadsheet
{
    internal partial class Worksheet : ITables
    {
        public ITables Tables => this;
        public IRange Range(string address) => Cells[address];
        public void Activate() => Sheet.FpSpread.ActiveSheet = Sheet;
        int ITables.Count => Sheet.tables.Count;
        ITable ITables.this[int index] => Sheet.tables.Values.ElementAt(index);
    }
}
