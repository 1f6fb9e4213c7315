// Stand-in for the spreadsheet control library (not to be had here): cells, rows and columns over the sheet's store.
using System;
using System.Drawing;
using System.Globalization;
using FarPoint.Win.Spread.CellType;

namespace FarPoint.Win.Spread
{
    public class Cells
    {
        private readonly SheetView sheet;
        internal Cells(SheetView sheet) { this.sheet = sheet; }
        public Cell this[int row, int column] => new Cell(sheet, row, column, row, column);
        public Cell this[int row, int column, int row2, int column2] => new Cell(sheet, row, column, row2, column2);
        public Cell Get(int row, int column) => this[row, column];
    }

    /// <summary>One cell, or a block of cells: a setter sets each of them, a getter reads the first.</summary>
    public partial class Cell
    {
        private readonly SheetView sheet;
        internal Cell(SheetView sheet, int row, int column, int row2, int column2)
        {
            this.sheet = sheet; Row = row; Column = column; Row2 = row2; Column2 = column2;
        }
        internal int Row { get; }
        internal int Column { get; }
        internal int Row2 { get; }
        internal int Column2 { get; }

        private CellData First => sheet.Data(Row, Column, false);

        private void Set(Action<CellData> set)
        {
            for (int r = Row; r <= Row2; r++)
                for (int c = Column; c <= Column2; c++)
                    set(sheet.Data(r, c, true));
            sheet.FpSpread?.Invalidate();
        }

        public object Value
        {
            get => First?.Value;
            set => Set(d => { d.Value = value; d.Formula = null; });
        }

        public string Formula
        {
            get => First?.Formula ?? "";
            set => Set(d => d.Formula = string.IsNullOrEmpty(value) ? null : value);
        }

        /// <summary>The value as its cell type shows it; set, a number is kept as a number.</summary>
        public string Text
        {
            get
            {
                var type = sheet.GetStyle(Row, Column).CellType as BaseCellType;
                return type != null ? type.FormatText(Value) : Convert.ToString(Value, CultureInfo.CurrentCulture);
            }
            set => Value = double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out var number) ? (object)number : value;
        }

        public string Note { get => First?.Note; set => Set(d => d.Note = value); }
        public object Tag { get => First?.Tag; set => Set(d => d.Tag = value); }
        public Color BackColor { get => First?.Style.BackColor ?? Color.Empty; set => Set(d => d.Style.BackColor = value); }
        public Color ForeColor { get => First?.Style.ForeColor ?? Color.Empty; set => Set(d => d.Style.ForeColor = value); }
        public Font Font { get => First?.Style.Font; set => Set(d => d.Style.Font = value); }
        public CellHorizontalAlignment HorizontalAlignment { get => First?.Style.HorizontalAlignment ?? 0; set => Set(d => d.Style.HorizontalAlignment = value); }
        public CellVerticalAlignment VerticalAlignment { get => First?.Style.VerticalAlignment ?? 0; set => Set(d => d.Style.VerticalAlignment = value); }
        public FarPoint.Win.IBorder Border { get => First?.Style.Border; set => Set(d => d.Style.Border = value); }
        public ICellType CellType { get => First?.Style.CellType; set => Set(d => d.Style.CellType = value); }
        public bool Locked { get => sheet.GetStyle(Row, Column).Locked; set => Set(d => d.Style.Locked = value); }
    }

    public class Rows : System.Collections.IEnumerable
    {
        private readonly SheetView sheet;
        internal Rows(SheetView sheet) { this.sheet = sheet; }
        public Row this[int index] => new Row(sheet, index, index);
        public Row this[int index, int index2] => new Row(sheet, index, index2);
        public Row Get(int index) => this[index];
        public Row Get(int index, int index2) => this[index, index2];
        /// <summary>The settings of rows that have none of their own.</summary>
        public Row Default => new Row(sheet, -1, -1);
        public int Count { get => sheet.RowCount; set => sheet.RowCount = value; }
        public void Add(int index, int count) => sheet.Shift(true, index, count);
        public void Remove(int index, int count) => sheet.Shift(true, index + count, -count);
        public System.Collections.IEnumerator GetEnumerator() { for (int i = 0; i < Count; i++) yield return this[i]; }
    }

    public class Columns : System.Collections.IEnumerable
    {
        private readonly SheetView sheet;
        internal Columns(SheetView sheet) { this.sheet = sheet; }
        public Column this[int index] => new Column(sheet, index, index);
        public Column this[int index, int index2] => new Column(sheet, index, index2);
        public Column Get(int index) => this[index];
        public Column Get(int index, int index2) => this[index, index2];
        /// <summary>The settings of columns that have none of their own.</summary>
        public Column Default => new Column(sheet, -1, -1);
        public int Count { get => sheet.ColumnCount; set => sheet.ColumnCount = value; }
        public void Add(int index, int count) => sheet.Shift(false, index, count);
        public void Remove(int index, int count) => sheet.Shift(false, index + count, -count);
        public System.Collections.IEnumerator GetEnumerator() { for (int i = 0; i < Count; i++) yield return this[i]; }
    }

    /// <summary>One row, or a block of rows: a setter sets each of them, a getter reads the first.</summary>
    public class Row
    {
        private readonly SheetView sheet;
        private readonly int last;
        internal Row(SheetView sheet, int index, int last) { this.sheet = sheet; Index = index; this.last = last; }
        private LineData Line => sheet.Line(sheet.rowData, Index);
        private void Set(Action<LineData> set)
        {
            for (int i = Index; i <= last; i++) set(sheet.Line(sheet.rowData, i));
            sheet.FpSpread?.Invalidate();
        }
        public int Index { get; }
        public float Height { get => Line.Size < 0 ? sheet.GetRowHeight(-1) : Line.Size; set => Set(l => l.Size = (int)value); }
        public bool Visible { get => Line.Visible; set => Set(l => l.Visible = value); }
        public string Label { get => Line.Label; set => Set(l => l.Label = value); }
        public object Tag { get => Line.Tag; set => Set(l => l.Tag = value); }
        public bool Resizable { get => Line.Resizable; set => Set(l => l.Resizable = value); }
        public Color BackColor { get => Line.Style.BackColor; set => Set(l => l.Style.BackColor = value); }
        public Color ForeColor { get => Line.Style.ForeColor; set => Set(l => l.Style.ForeColor = value); }
        public Font Font { get => Line.Style.Font; set => Set(l => l.Style.Font = value); }
        public ICellType CellType { get => Line.Style.CellType; set => Set(l => l.Style.CellType = value); }
        public bool Locked { get => Line.Style.Locked; set => Set(l => l.Style.Locked = value); }

        /// <summary>The height the row's largest font asks for.</summary>
        public float GetPreferredHeight()
        {
            float height = 0;
            for (int c = 0; c < sheet.ColumnCount; c++)
                height = Math.Max(height, (sheet.GetStyle(Index, c).Font ?? SystemFonts.DefaultFont).GetHeight() + 6);
            return height;
        }
    }

    /// <summary>One column, or a block of columns: a setter sets each of them, a getter reads the first.</summary>
    public class Column
    {
        private readonly SheetView sheet;
        private readonly int last;
        internal Column(SheetView sheet, int index, int last) { this.sheet = sheet; Index = index; this.last = last; }
        private LineData Line => sheet.Line(sheet.columnData, Index);
        private void Set(Action<LineData> set)
        {
            for (int i = Index; i <= last; i++) set(sheet.Line(sheet.columnData, i));
            sheet.FpSpread?.Invalidate();
        }
        public int Index { get; }
        public float Width { get => Line.Size < 0 ? sheet.GetColumnWidth(-1) : Line.Size; set => Set(l => l.Size = (int)value); }
        public bool Visible { get => Line.Visible; set => Set(l => l.Visible = value); }
        public string Label { get => Line.Label; set => Set(l => l.Label = value); }
        public object Tag { get => Line.Tag; set => Set(l => l.Tag = value); }
        public bool Resizable { get => Line.Resizable; set => Set(l => l.Resizable = value); }
        public bool AllowAutoFilter { get => Line.AllowAutoFilter; set => Set(l => l.AllowAutoFilter = value); }
        public Color BackColor { get => Line.Style.BackColor; set => Set(l => l.Style.BackColor = value); }
        public Color ForeColor { get => Line.Style.ForeColor; set => Set(l => l.Style.ForeColor = value); }
        public Font Font { get => Line.Style.Font; set => Set(l => l.Style.Font = value); }
        public CellHorizontalAlignment HorizontalAlignment { get => Line.Style.HorizontalAlignment; set => Set(l => l.Style.HorizontalAlignment = value); }
        public ICellType CellType { get => Line.Style.CellType; set => Set(l => l.Style.CellType = value); }
        public bool Locked { get => Line.Style.Locked; set => Set(l => l.Style.Locked = value); }
    }
}
