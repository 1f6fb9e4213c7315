// Stand-in for the spreadsheet control library (not to be had here): a sheet that holds what the code sets and gives it back.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    internal class CellData
    {
        internal SheetView Sheet;
        private object value;
        private string formula;
        /// <summary>What the cell holds; for a formula, the value the formula engine computes (Computing.cs), or a custom function set.</summary>
        public object Value { get => formula != null && Sheet != null && !Formulas.CallsCustomFunction(Sheet, formula) && Sheet.Computed(this, out var v) ? v : value; set { this.value = value; ComputedCopy.Changed(); } }
        internal object Held => value;
        public string Formula { get => formula; set { formula = value; ComputedCopy.Changed(); } }
        public string Note;
        public object Tag;
        public StyleInfo Style = new StyleInfo();
        public object NamedStyle;
        public NoteStyle NoteStyle;
        public readonly CellPadding Padding = new CellPadding();
    }

    internal class LineData
    {
        public int Size = -1;
        public bool Visible = true;
        public string Label;
        public object Tag;
        public bool Resizable = true;
        public bool AllowAutoFilter;
        public readonly StyleInfo Style = new StyleInfo();
        public readonly CellPadding Padding = new CellPadding();
    }

    public partial class SheetView : ISupportInitialize
    {
        internal readonly Dictionary<(int, int), CellData> data = new Dictionary<(int, int), CellData>();
        internal readonly Dictionary<int, LineData> rowData = new Dictionary<int, LineData>();
        internal readonly Dictionary<int, LineData> columnData = new Dictionary<int, LineData>();
        internal readonly List<CellRange> spans = new List<CellRange>();
        internal readonly List<(CellRange[] Ranges, IConditionalFormattingRule[] Rules)> conditionalFormats = new List<(CellRange[], IConditionalFormattingRule[])>();
        internal readonly Dictionary<string, TableView> tables = new Dictionary<string, TableView>();

        public SheetView() : this("Sheet1") { }

        public SheetView(string name)
        {
            Reset();
            SheetName = name;
        }

        public string SheetName { get; set; }
        public FpSpread FpSpread { get; internal set; }
        public int RowCount { get; set; }
        public int ColumnCount { get; set; }
        public int ActiveRowIndex { get; set; }
        public int ActiveColumnIndex { get; set; }
        public StyleInfo DefaultStyle { get; set; }
        public SheetHeader ColumnHeader { get; private set; }
        public SheetHeader RowHeader { get; private set; }
        public SheetHeader ColumnFooter { get; private set; }
        public StyleInfo SheetCornerStyle { get; set; }
        public StyleInfo ColumnFooterSheetCornerStyle { get; set; }
        public GridLine HorizontalGridLine { get => horizontalGridLine; set { horizontalGridLine = value; FpSpread?.Invalidate(); } }
        public GridLine VerticalGridLine { get => verticalGridLine; set { verticalGridLine = value; FpSpread?.Invalidate(); } }
        private GridLine horizontalGridLine, verticalGridLine;
        public ReferenceStyle ReferenceStyle { get; set; }
        public bool Protect { get; set; } = true;
        public bool AutoCalculation { get; set; } = true;
        public AlternatingRows AlternatingRows { get; private set; }
        public Cells Cells => new Cells(this);
        public Rows Rows => new Rows(this);
        public Columns Columns => new Columns(this);

        /// <summary>Empties the sheet and puts every setting back to its default.</summary>
        public void Reset()
        {
            data.Clear(); rowData.Clear(); columnData.Clear(); spans.Clear(); conditionalFormats.Clear(); tables.Clear();
            ResetFeatures();
            ResetFormulas();
            RowCount = 500;
            ColumnCount = 26;
            ActiveRowIndex = ActiveColumnIndex = 0;
            DefaultStyle = new StyleInfo();
            ColumnHeader = new SheetHeader(20);
            RowHeader = new SheetHeader(40);
            ColumnFooter = new SheetHeader(20) { Visible = false };
            SheetCornerStyle = new StyleInfo();
            AlternatingRows = new AlternatingRows();
            ColumnFooterSheetCornerStyle = new StyleInfo();
            HorizontalGridLine = VerticalGridLine = new GridLine(GridLineType.Flat);
            ReferenceStyle = ReferenceStyle.A1;
        }

        internal CellData Data(int row, int column, bool create)
        {
            if (!data.TryGetValue((row, column), out var d) && create)
                data[(row, column)] = d = new CellData { Sheet = this };
            return d;
        }

        internal LineData Line(Dictionary<int, LineData> lines, int index)
        {
            if (!lines.TryGetValue(index, out var d))
                lines[index] = d = new LineData();
            return d;
        }

        public float GetRowHeight(int row) => rowData.TryGetValue(row, out var d) && d.Size >= 0 ? d.Size : row < 0 ? 20 : GetRowHeight(-1);
        public float GetColumnWidth(int column) => columnData.TryGetValue(column, out var d) && d.Size >= 0 ? d.Size : column < 0 ? 64 : GetColumnWidth(-1);
        public void SetRowHeight(int row, int height) => Line(rowData, row).Size = height;
        public void SetColumnWidth(int column, int width) => Line(columnData, column).Size = width;

        public void SetMultipleRowHeights(int row, int count, int height)
        {
            for (int r = row; r < row + count; r++) SetRowHeight(r, height);
        }

        public void AddSpanCell(int row, int column, int rowCount, int columnCount)
        {
            spans.RemoveAll(s => s.Row == row && s.Column == column);
            spans.Add(new CellRange(row, column, rowCount, columnCount));
            FpSpread?.Invalidate();
        }

        public CellRange GetSpanCell(int row, int column) => spans.Find(s => s.Contains(row, column));

        /// <summary>The effective style of a cell: its own, then its row's, its column's and the sheet's.</summary>
        internal StyleInfo GetStyle(int row, int column)
        {
            var style = DefaultStyle;
            if (AlternatingRows.Count > 1) style = AlternatingRows[row % AlternatingRows.Count].Style.Over(style);
            if (rowData.TryGetValue(-1, out var all)) style = all.Style.Over(style);
            if (columnData.TryGetValue(column, out var c)) style = c.Style.Over(style);
            if (rowData.TryGetValue(row, out var r)) style = r.Style.Over(style);
            var d = Data(row, column, false);
            return d == null ? style : d.Style.Over(style);
        }

        public void SetConditionalFormatting(CellRange[] ranges, IConditionalFormattingRule[] rules)
            => conditionalFormats.Add((ranges, rules));

        /// <summary>
        /// stopIfTrue is ignored in this stub and every rule is kept, whereas in the library a rule
        /// that applies with stopIfTrue set stops the later rules from being applied to that cell.
        /// </summary>
        public void SetConditionalFormatting(int row, int column, int rowCount, int columnCount, bool stopIfTrue, params IConditionalFormattingRule[] rules)
            => conditionalFormats.Add((new[] { new CellRange(row, column, rowCount, columnCount) }, rules));

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The styles that rows take in turn.</summary>
    public class AlternatingRows
    {
        private readonly List<AlternatingRow> rows = new List<AlternatingRow>();
        public int Count
        {
            get => rows.Count;
            set { while (rows.Count < value) rows.Add(new AlternatingRow()); while (rows.Count > value) rows.RemoveAt(rows.Count - 1); }
        }
        /// <summary>The style at an index; asking past the count adds styles up to it.</summary>
        public AlternatingRow this[int index]
        {
            get
            {
                if (index >= Count) Count = index + 1;
                return rows[index];
            }
        }
    }

    public class AlternatingRow
    {
        internal readonly StyleInfo Style = new StyleInfo();
        public Color BackColor { get => Style.BackColor; set => Style.BackColor = value; }
    }

    /// <summary>Column header, row header or column footer settings.</summary>
    public partial class SheetHeader
    {
        internal SheetHeader(int size) { Size = size; }
        private int size;
        /// <summary>Its width or height; a header whose first row the code sized takes that row's height.</summary>
        internal int Size { get => store_ != null && store_.rowData.TryGetValue(0, out var d) && d.Size >= 0 ? d.Size : size; set => size = value; }
        public int RowCount { get => store.RowCount; set => store.RowCount = value; }
        public void SetClip(int row, int column, int rowCount, int columnCount, string text) => store.SetClip(row, column, rowCount, columnCount, text);
        public bool Visible { get; set; } = true;
        public StyleInfo DefaultStyle { get; set; } = new StyleInfo();
    }
}

namespace FarPoint.Win.Spread.Model
{
    public class CellRange
    {
        public CellRange(int row, int column, int rowCount, int columnCount)
        {
            Row = row; Column = column; RowCount = rowCount; ColumnCount = columnCount;
        }
        public int Row { get; }
        public int Column { get; }
        public int RowCount { get; }
        public int ColumnCount { get; }
        internal bool Contains(int row, int column)
            => row >= Row && row < Row + RowCount && column >= Column && column < Column + ColumnCount;
    }
}
