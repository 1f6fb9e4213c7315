// Stand-in for the spreadsheet control library (not to be had here): cells, rows and columns over the sheet's store.
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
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
            this.sheet = sheet; Row1 = row; Column1 = column; Row2 = row2; Column2 = column2;
        }
        internal int Row1 { get; }
        internal int Column1 { get; }
        internal int Row2 { get; }
        internal int Column2 { get; }
        public Row Row => new Row(sheet, Row1);
        public Column Column => new Column(sheet, Column1);

        private CellData First => sheet.Data(Row1, Column1, false);

        private void Set(Action<CellData> set)
        {
            for (int r = Row1; r <= Row2; r++)
                for (int c = Column1; c <= Column2; c++)
                    set(sheet.Data(r, c, true));
            sheet.FpSpread?.Invalidate();
        }

        public object Value
        {
            get => First?.Value;
            set
            {
                Set(d => { d.Value = value; d.Formula = null; });
                for (int r = Row1; r <= Row2; r++)
                    for (int c = Column1; c <= Column2; c++)
                        sheet.WriteBack(r, c, value);
                sheet.Changed(Row1, Column1, Row2, Column2);
            }
        }

        public string Formula
        {
            get => sheet.FpSpread?.Localize(First?.Formula) ?? First?.Formula ?? "";
            set => sheet.PutFormula(Row1, Column1, Row2, Column2, value);
        }

        /// <summary>The value where it is a number (not a bool, a char or a date); else null.</summary>
        internal IConvertible Number => Value is IConvertible v && v.GetTypeCode() >= TypeCode.SByte && v.GetTypeCode() <= TypeCode.Decimal ? v : null;

        /// <summary>What an edit of the cell starts from: its formula, a number in full (not as drawn) unless the cell shows it as a date, else its text.</summary>
        internal string EditText => Formula != "" ? "=" + Formula : Number is IConvertible number && !sheet.ShowsDate(Row1, Column1) ? number.ToString(CultureInfo.CurrentCulture) : Text;

        /// <summary>The value as its cell type shows it; set, a number is kept as a number.</summary>
        public string Text
        {
            get
            {
                var type = sheet.GetStyle(Row1, Column1).CellType as BaseCellType;
                return sheet.FpSpread?.EditingText(sheet, Row1, Column1) ?? sheet.Formatted(Row1, Column1, type, Value) ?? (type != null || Value is GrapeCity.CalcEngine.IReadonlyPrimitiveValue ? (type ?? new GeneralCellType()).FormatText(Value) : Convert.ToString(Value, CultureInfo.CurrentCulture));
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
        public bool Locked { get => sheet.GetStyle(Row1, Column1).Locked; set => Set(d => d.Style.Locked = value); }

        public void ResetValue() => Set(d => { d.Value = null; d.Formula = null; });
        public void ResetBackColor() => Set(d => d.Style.BackColor = Color.Empty);
        public void ResetCellType() => Set(d => d.Style.CellType = null);
    }

    public partial class Rows : System.Collections.IEnumerable
    {
        private readonly SheetView sheet;
        internal Rows(SheetView sheet) { this.sheet = sheet; }
        public Row this[int index] => new Row(sheet, index);
        public Row this[int index, int index2] => new Row(sheet, index, index2);
        public Row Get(int index) => this[index];
        public Row Get(int index, int index2) => this[index, index2];
        /// <summary>The row whose Tag equals the given text, or null.</summary>
        public Row this[string tag]
        {
            get
            {
                foreach (var pair in sheet.rowData)
                    if (Equals(pair.Value.Tag, tag)) return this[pair.Key];
                return null;
            }
        }
        public int Count { get => sheet.RowCount; set => sheet.RowCount = value; }
        public void Add(int index, int count) => sheet.Insert(true, index, count);
        public void Remove(int index, int count) => sheet.Insert(true, index, -count);
        public System.Collections.IEnumerator GetEnumerator() { for (int i = 0; i < Count; i++) yield return this[i]; }
    }

    public partial class Columns : System.Collections.IEnumerable
    {
        private readonly SheetView sheet;
        internal Columns(SheetView sheet) { this.sheet = sheet; }
        public Column this[int index] => new Column(sheet, index);
        public Column this[int index, int index2] => new Column(sheet, index, index2);
        public Column Get(int index) => this[index];
        public Column Get(int index, int index2) => this[index, index2];
        public int Count { get => sheet.ColumnCount; set => sheet.ColumnCount = value; }
        public void Add(int index, int count) => sheet.Insert(false, index, count);
        public void Remove(int index, int count) => sheet.Insert(false, index, -count);
        public System.Collections.IEnumerator GetEnumerator() { for (int i = 0; i < Count; i++) yield return this[i]; }
    }

    /// <summary>One row or column, or a run of them: a setter sets each of them, a getter reads the first.</summary>
    public abstract class Line
    {
        private protected readonly SheetView sheet;
        private readonly LineData[] lines;
        internal Line(SheetView sheet, System.Collections.Generic.Dictionary<int, LineData> store, int index, int index2)
        {
            this.sheet = sheet;
            Index = index;
            lines = new LineData[index2 - index + 1];
            for (int i = 0; i < lines.Length; i++) lines[i] = sheet.Line(store, index + i);
        }
        private protected LineData First => lines[0];
        private protected void Set(Action<LineData> set)
        {
            foreach (var line in lines) set(line);
            sheet.FpSpread?.Invalidate();
        }
        private protected int Size { get => First.Size; set => Set(l => l.Size = value); }
        public int Index { get; }
        public bool Visible { get => First.Visible; set => Set(l => l.Visible = value); }
        public string Label { get => First.Label; set => Set(l => l.Label = value); }
        public object Tag { get => First.Tag; set => Set(l => l.Tag = value); }
        public bool Resizable { get => First.Resizable; set => Set(l => l.Resizable = value); }
        public Color BackColor { get => First.Style.BackColor; set => Set(l => l.Style.BackColor = value); }
        public Color ForeColor { get => First.Style.ForeColor; set => Set(l => l.Style.ForeColor = value); }
        public Font Font { get => First.Style.Font; set => Set(l => l.Style.Font = value); }
        public CellHorizontalAlignment HorizontalAlignment { get => First.Style.HorizontalAlignment; set => Set(l => l.Style.HorizontalAlignment = value); }
        public CellVerticalAlignment VerticalAlignment { get => First.Style.VerticalAlignment; set => Set(l => l.Style.VerticalAlignment = value); }
        public FarPoint.Win.IBorder Border { get => First.Style.Border; set => Set(l => l.Style.Border = value); }
        public ICellType CellType { get => First.Style.CellType; set => Set(l => l.Style.CellType = value); }
        public bool Locked { get => First.Style.Locked; set => Set(l => l.Style.Locked = value); }
    }

    public partial class Row : Line
    {
        internal Row(SheetView sheet, int index, int index2 = -1) : base(sheet, sheet.rowData, index, Math.Max(index, index2)) { }
        public float Height { get => Size < 0 ? sheet.GetRowHeight(Index) : Size; set => Size = (int)value; }

        /// <summary>The height the row's largest font asks for.</summary>
        public float GetPreferredHeight()
        {
            float height = 0;
            for (int c = 0; c < sheet.ColumnCount; c++)
                height = Math.Max(height, (sheet.GetStyle(Index, c).Font ?? SystemFonts.DefaultFont).GetHeight() + 6);
            return height;
        }
    }

    public class Column : Line
    {
        internal Column(SheetView sheet, int index, int index2 = -1) : base(sheet, sheet.columnData, index, Math.Max(index, index2)) { }
        public float Width { get => Size < 0 ? sheet.GetColumnWidth(Index) : Size; set => Size = (int)value; }
        public bool AllowAutoFilter { get => First.AllowAutoFilter; set => Set(l => l.AllowAutoFilter = value); }

        /// <summary>The header text: the column's letters unless set.</summary>
        public new string Label { get => base.Label ?? FpSpread.ColumnName(Index); set => base.Label = value; }

        /// <summary>The width that fits the widest text of the column's cells; the present width when none has text.</summary>
        public float GetPreferredWidth()
        {
            var font = sheet.FpSpread?.Font ?? SystemFonts.DefaultFont;
            var widths = sheet.data.Keys.Where(k => k.Item2 == Index)
                .Select(k => TextRenderer.MeasureText(sheet.Cells[k.Item1, Index].Text ?? "", sheet.GetStyle(k.Item1, Index).Font ?? font).Width + 8);
            return widths.DefaultIfEmpty((int)Width).Max();
        }
    }
}
