// Stand-in for the spreadsheet control library (not to be had here): more of what the control, its sheets and
// cells hold: header areas, tables, spans, clip text, data binding, preferred sizes and display settings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    public enum NonEmptyItemFlag { Data }

    public class TriangleNoteIndicatorRenderer { }

    /// <summary>A title the grid draws above the sheet's column header while it is visible.</summary>
    public class TitleInfo
    {
        internal SheetView Sheet;
        private string text;
        private bool visible;
        public string Text { get => text; set { text = value; Sheet?.FpSpread?.Invalidate(); } }
        public bool Visible { get => visible; set { visible = value; Sheet?.FpSpread?.Invalidate(); } }
    }

    public partial class FpSpread
    {
        /// <summary>A control made by the designer from its saved state: here the name of its one sheet.</summary>
        public FpSpread(LegacyBehaviors legacyBehaviors, object designerState) : this(legacyBehaviors)
        {
            Sheets.Add(new SheetView((string)designerState));
        }

        public TriangleNoteIndicatorRenderer CellNoteIndicatorRenderer { get; set; }
        public GrapeCity.Spreadsheet.Win.SpreadFeatures Features { get; } = new GrapeCity.Spreadsheet.Win.SpreadFeatures();

        public SheetView GetSheet(int index) => Sheets[index];

        /// <summary>Scrolls the grid so that the cell is in view.</summary>
        internal void ScrollIntoView(int row, int column)
        {
            var sheet = ActiveSheet;
            if (row < topRow) topRow = row;
            if (column < leftColumn) leftColumn = column;
            while (row > topRow && CellBounds(sheet, row, column).Bottom > Height - TabHeight) topRow++;
            while (column > leftColumn && CellBounds(sheet, row, column).Right > Width) leftColumn++;
            Invalidate();
        }

        /// <summary>Viewports are not drawn by the stand-in: the grid keeps one view.</summary>
        public void AddViewport(int sheetIndex, int rowViewportIndex, int columnViewportIndex) { }
        public void AddViewport(int rowViewportIndex, int columnViewportIndex) { }
        /// <summary>
        /// Has an empty body in this stub, so the grid never scrolls, whereas in the library it
        /// makes the column the leftmost one shown in that column viewport.
        /// </summary>
        public void SetViewportLeftColumn(int sheetIndex, int columnViewportIndex, int column) { }
        public void SetViewportLeftColumn(int columnViewportIndex, int column) { }
    }

    public partial class StyleInfo
    {
        public Size NoteIndicatorSize { get; set; }
    }

    public partial class SheetHeader
    {
        private SheetView store_;

        /// <summary>The header's own cells (labels, spans, formulas), held apart from the sheet's.</summary>
        internal SheetView store => store_ ?? (store_ = new SheetView("") { RowCount = 1, ColumnCount = 1 });

        public Cells Cells => store.Cells;
        public Rows Rows => store.Rows;
    }

    public partial class Rows
    {
        public Row Default => this[-1];
    }

    public partial class Columns
    {
        public Column Default => this[-1];
    }

    public partial class Cell
    {
        public string FormulaArray
        {
            get => sheet.ArrayFormula(Row1, Column1) ?? "";
            set => sheet.PutArrayFormula(Row1, Column1, Row2, Column2, value);
        }
    }

    public partial class SheetView
    {
        private object dataSource;
        private readonly Dictionary<int, bool> hiddenColumns = new Dictionary<int, bool>();

        public int StartingRowNumber { get; set; } = 1;
        public bool ColumnFooterVisible { get => ColumnFooter.Visible; set => ColumnFooter.Visible = value; }
        public int ColumnHeaderRowCount { get => ColumnHeader.store.RowCount; set => ColumnHeader.store.RowCount = value; }
        public int RowHeaderColumnCount { get => RowHeader.store.ColumnCount; set => RowHeader.store.ColumnCount = value; }
        public int ColumnFooterRowCount { get => ColumnFooter.store.RowCount; set => ColumnFooter.store.RowCount = value; }
        public TitleInfo TitleInfo => titleInfo ?? (titleInfo = new TitleInfo { Sheet = this });
        private TitleInfo titleInfo;
        public Cell ActiveCell => Cells[ActiveRowIndex, ActiveColumnIndex];

        /// <summary>Binding fills the sheet: one column per public property (or data column; of a DataSet, its first
        /// table's), one row per item.</summary>
        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                if ((value is DataSet set && set.Tables.Count > 0 ? set.Tables[0] : value) is DataTable table)
                {
                    RowCount = table.Rows.Count;
                    if (AutoGenerateColumns) ColumnCount = table.Columns.Count;
                    for (int c = 0; c < table.Columns.Count && AutoGenerateColumns; c++)
                    {
                        Columns[c].Label = table.Columns[c].ColumnName;
                        for (int r = 0; r < table.Rows.Count; r++)
                            Data(r, c, true).Value = table.Rows[r][c] is DBNull ? null : table.Rows[r][c];
                    }
                }
                else if (value is IList list)
                {
                    var type = list.GetType().IsGenericType ? list.GetType().GetGenericArguments()[0] : list.Count > 0 ? list[0].GetType() : typeof(object);
                    var properties = type.GetProperties();
                    ColumnCount = properties.Length;
                    RowCount = list.Count;
                    for (int c = 0; c < properties.Length; c++)
                    {
                        Columns[c].Label = properties[c].Name;
                        for (int r = 0; r < list.Count; r++)
                            Data(r, c, true).Value = properties[c].GetValue(list[r]);
                    }
                }
                FpSpread?.Invalidate();
            }
        }

        public void SetFormula(int row, int column, string formula) => Cells[row, column].Formula = formula;

        public void SetColumnVisible(int column, bool visible) => Columns[column].Visible = visible;

        public float GetPreferredColumnWidth(int column) => GetPreferredColumnWidth(column, false, false, false);

        /// <summary>The width the widest text of the column needs.</summary>
        public float GetPreferredColumnWidth(int column, bool ignoreHeaders, bool ignoreSpans, bool ignoreHidden)
        {
            int width = ignoreHeaders || !columnData.TryGetValue(column, out var line) || line.Label == null ? 20
                : TextRenderer.MeasureText(line.Label, FpSpread?.Font ?? SystemFonts.DefaultFont).Width + 8;
            foreach (var key in data.Keys.Where(k => k.Item2 == column && GetSpanCell(k.Item1, k.Item2) == null).ToList())
                width = Math.Max(width, GetPreferredCellSize(key.Item1, column).Width);
            return width;
        }

        internal int GetPreferredRowHeight(int row)
        {
            int height = 0;
            foreach (var key in data.Keys.Where(k => k.Item1 == row).ToList())
                height = Math.Max(height, GetPreferredCellSize(row, key.Item2).Height);
            return height;
        }

        /// <summary>The size the cell's text needs in its font.</summary>
        public Size GetPreferredCellSize(int row, int column)
        {
            var font = GetStyle(row, column).Font ?? FpSpread?.Font ?? SystemFonts.DefaultFont;
            var text = Cells[row, column].Text;
            if (string.IsNullOrEmpty(text) && Data(row, column, false)?.Formula != null) text = "=" + Data(row, column, false).Formula;
            var size = TextRenderer.MeasureText(text ?? "", font);
            return new Size(size.Width + 8, size.Height + 4);
        }

        public TableView AddTable(string name, int row, int column, int rowCount, int columnCount)
            => AddTable(name, row, column, rowCount, columnCount, null);

        public TableView AddTable(int row, int column, int rowCount, int columnCount)
            => AddTable("Table" + (tables.Count + 1), row, column, rowCount, columnCount);

        public void SetConditionalFormatting(int row, int column, int rowCount, int columnCount, IConditionalFormattingRule[] rules)
            => SetConditionalFormatting(new[] { new CellRange(row, column, rowCount, columnCount) }, rules);

        /// <summary>The last row holding a value or a formula, or -1.</summary>
        public int GetLastNonEmptyRow(NonEmptyItemFlag flag)
            => data.Where(d => d.Value.Value != null || d.Value.Formula != null).Select(d => d.Key.Item1).DefaultIfEmpty(-1).Max();
    }
}
