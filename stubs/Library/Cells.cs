// Stand-in for the spreadsheet control library (not to be had here): cells, rows and columns over the sheet's store.
using System;
using System.Drawing;
using System.Globalization;
using FarPoint.Win.Spread.CellType;

namespace FarPoint.Win.Spread
{
    public partial class Cells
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

    public partial class Rows
    {
        private readonly SheetView sheet;
        internal Rows(SheetView sheet) { this.sheet = sheet; }
        public Row this[int index] => new Row(sheet, index);
        public int Count { get => sheet.RowCount; set => sheet.RowCount = value; }
    }

    public partial class Columns
    {
        private readonly SheetView sheet;
        internal Columns(SheetView sheet) { this.sheet = sheet; }
        public Column this[int index] => new Column(sheet, index);
        public int Count { get => sheet.ColumnCount; set => sheet.ColumnCount = value; }
    }

    public class Row
    {
        private readonly LineData line;
        internal Row(SheetView sheet, int index) { line = sheet.Line(sheet.rowData, index); Index = index; }
        public int Index { get; }
        public float Height { get => line.Size < 0 ? 20 : line.Size; set => line.Size = (int)value; }
        public bool Visible { get => line.Visible; set => line.Visible = value; }
        public string Label { get => line.Label; set => line.Label = value; }
        public Color BackColor { get => line.Style.BackColor; set => line.Style.BackColor = value; }
        public Color ForeColor { get => line.Style.ForeColor; set => line.Style.ForeColor = value; }
        public Font Font { get => line.Style.Font; set => line.Style.Font = value; }
        public ICellType CellType { get => line.Style.CellType; set => line.Style.CellType = value; }
        public bool Locked { get => line.Style.Locked; set => line.Style.Locked = value; }
    }

    public class Column
    {
        private readonly LineData line;
        internal Column(SheetView sheet, int index) { line = sheet.Line(sheet.columnData, index); Index = index; }
        public int Index { get; }
        public float Width { get => line.Size < 0 ? 64 : line.Size; set => line.Size = (int)value; }
        public bool Visible { get => line.Visible; set => line.Visible = value; }
        public string Label { get => line.Label; set => line.Label = value; }
        public Color BackColor { get => line.Style.BackColor; set => line.Style.BackColor = value; }
        public Color ForeColor { get => line.Style.ForeColor; set => line.Style.ForeColor = value; }
        public Font Font { get => line.Style.Font; set => line.Style.Font = value; }
        public CellHorizontalAlignment HorizontalAlignment { get => line.Style.HorizontalAlignment; set => line.Style.HorizontalAlignment = value; }
        public ICellType CellType { get => line.Style.CellType; set => line.Style.CellType = value; }
        public bool Locked { get => line.Style.Locked; set => line.Style.Locked = value; }
    }
}
