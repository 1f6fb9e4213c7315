// Stand-in for the spreadsheet control library (not to be had here): selections, spans, merging, frozen rows and
// columns, protection, clipboard text, fill and row/column insertion, held as set; the blocks that clicks select as
// the operation mode, selection policy and unit and block options say; fills (series too, month names as a built-in
// list) and drag fill; header presses that select lines and drags that move one or the selected ones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    public enum OperationMode { Normal, ReadOnly, RowMode, SingleSelect }
    [Flags] public enum SelectionBlockOptions { None = 0, Cells = 1, Rows = 2, Columns = 4, Sheet = 8 }
    public enum FillDirection { Left, Right, Up, Down }
    public enum NoteStyle { Hidden, PopupNote, StickyNote }
    public enum ScrollBarTrackPolicy { Off, Vertical, Horizontal, Both }

    public partial class SheetView
    {
        internal readonly List<CellRange> selections = new List<CellRange>();
        internal readonly Dictionary<int, MergePolicy> rowMerge = new Dictionary<int, MergePolicy>();
        internal readonly Dictionary<int, MergePolicy> columnMerge = new Dictionary<int, MergePolicy>();

        private void ResetFeatures()
        {
            selections.Clear(); rowMerge.Clear(); columnMerge.Clear();
            FrozenColumnCount = FrozenTrailingRowCount = FrozenTrailingColumnCount = 0;
            OperationMode = OperationMode.Normal;
            SelectionPolicy = SelectionPolicy.MultiRange;
            SelectionUnit = SelectionUnit.Cell;
            Visible = true;
        }

        /// <summary>A hidden sheet has no tab; hiding the active one makes the next visible sheet active.</summary>
        public bool Visible { get => visible; set { visible = value; FpSpread?.SheetShown(this); } }
        private bool visible;
        public bool EnableDiagonalLine { get => enableDiagonalLine; set { enableDiagonalLine = value; FpSpread?.Invalidate(); } }
        public bool AllowNoteEdit { get; set; }
        public OperationMode OperationMode { get; set; }
        public SelectionPolicy SelectionPolicy { get; set; }
        public SelectionUnit SelectionUnit { get; set; }
        public int FrozenColumnCount { get => frozen[0]; set => Frozen(0, value); }
        public int FrozenTrailingRowCount { get => frozen[1]; set => Frozen(1, value); }
        public int FrozenTrailingColumnCount { get => frozen[2]; set => Frozen(2, value); }
        private readonly int[] frozen = new int[3];
        private bool enableDiagonalLine;
        private void Frozen(int which, int count) { frozen[which] = count; FpSpread?.Invalidate(); }
        public Color GrayAreaBackColor { get; set; }
        public SaveAutoSortColumns AutoSortColumns { get; set; }
        public IRowFilter RowFilter { get; set; } = new RowFilter();

        public CellRange[] GetSelections() => selections.ToArray();
        public void AddSelection(int row, int column, int rowCount, int columnCount) => selections.Add(new CellRange(row, column, rowCount, columnCount));
        public void RemoveSelection(int row, int column, int rowCount, int columnCount)
            => selections.RemoveAll(s => s.Row == row && s.Column == column && s.RowCount == rowCount && s.ColumnCount == columnCount);
        public void ClearSelection() { selections.Clear(); FpSpread?.Invalidate(); }

        public void RemoveSpanCell(int row, int column) { spans.RemoveAll(s => s.Row == row && s.Column == column); FpSpread?.Invalidate(); }

        public void SetRowMerge(int row, MergePolicy policy) { rowMerge[row] = policy; FpSpread?.Invalidate(); }
        public void SetColumnMerge(int column, MergePolicy policy) { columnMerge[column] = policy; FpSpread?.Invalidate(); }
        /// <summary>A line's merge policy; index -1 holds the one for every line.</summary>
        internal static MergePolicy Merge(Dictionary<int, MergePolicy> policies, int index)
            => policies.TryGetValue(index, out var p) || policies.TryGetValue(-1, out p) ? p : MergePolicy.None;

        public void SetStyleInfo(int row, int column, StyleInfo style) => Data(row, column, true).Style = style.Over(new StyleInfo());

        /// <summary>The block's cell texts, tab-separated, one line per row.</summary>
        public string GetClip(int row, int column, int rowCount, int columnCount)
            => string.Concat(Enumerable.Range(row, rowCount).Select(r =>
                string.Join("\t", Enumerable.Range(column, columnCount).Select(c => Cells[r, c].Text)) + "\r\n"));

        /// <summary>Fills count blocks' worth of cells next to the block in the given direction (see Fill).</summary>
        public void FillRange(int row, int column, int rowCount, int columnCount, int count, FillDirection direction,
            bool onlyData, bool onlyValues, bool fillSeries, CustomFillSeriesList list)
        {
            if (count < 0) throw new ArgumentOutOfRangeException(nameof(count));
            bool vertical = direction == FillDirection.Down || direction == FillDirection.Up;
            Fill(row, column, rowCount, columnCount, count * (vertical ? rowCount : columnCount), direction, onlyData, onlyValues, fillSeries, list);
        }

        /// <summary>The built-in lists a series fill goes on through after the custom ones: the invariant month names, abbreviated and full.</summary>
        private static readonly string[][] months = { DateTimeFormatInfo.InvariantInfo.AbbreviatedMonthNames.Take(12).ToArray(), DateTimeFormatInfo.InvariantInfo.MonthNames.Take(12).ToArray() };

        /// <summary>Fills the given number of cells past the block's edge, line by line (each column of it when filling
        /// up or down, each row when left or right): the line's cells repeat; with fillSeries, numbers (dates as their date numbers) go on by the step
        /// between the line's first and last ones, and texts of a custom list, else of a month list, go on through it.</summary>
        internal void Fill(int row, int column, int rowCount, int columnCount, int cells, FillDirection direction,
            bool onlyData, bool onlyValues, bool fillSeries, CustomFillSeriesList list)
        {
            bool vertical = direction == FillDirection.Down || direction == FillDirection.Up;
            bool back = direction == FillDirection.Up || direction == FillDirection.Left;
            int length = vertical ? rowCount : columnCount;
            for (int line = 0; line < (vertical ? columnCount : rowCount); line++)
            {
                // The i-th cell of the line in fill order: the block's cells first, from the edge facing away.
                (int Row, int Column) At(int i)
                {
                    int along = back ? length - 1 - i : i;
                    return vertical ? (row + along, column + line) : (row + line, column + along);
                }
                var from = Enumerable.Range(0, length).Select(i => Data(At(i).Row, At(i).Column, false)).ToList();
                var values = from.Select(d => d?.Value).ToList();
                Func<int, object> series = null;
                if (fillSeries && length > 1 && values.All(v => v is int || v is long || v is double || v is float || v is decimal || v is DateTime))
                {
                    var numbers = values.Select(v => v is DateTime date ? date.ToOADate() : Convert.ToDouble(v)).ToList();
                    double step = (numbers[length - 1] - numbers[0]) / (length - 1);
                    bool ints = values.All(v => v is int), dates = values.Any(v => v is DateTime);
                    series = i => dates ? DateTime.FromOADate(numbers[0] + step * i) : ints && step == Math.Floor(step) ? (object)(int)(numbers[0] + step * i) : numbers[0] + step * i;
                }
                var named = fillSeries ? (list?.lists ?? new List<string[]>()).Concat(months).FirstOrDefault(l => values.All(v => v is string t && Array.IndexOf(l, t) >= 0)) : null;
                if (named != null)
                {
                    int first = Array.IndexOf(named, (string)values[0]);
                    series = i => named[((first + (back ? -i : i)) % named.Length + named.Length) % named.Length];
                }
                for (int i = length; i < length + cells; i++)
                {
                    var (r, c) = At(i);
                    var source = from[i % length];
                    if (r < 0 || c < 0 || source == null) continue;
                    var to = Data(r, c, true);
                    to.Value = series != null ? series(i) : source.Value;
                    to.Formula = onlyValues || series != null ? null : source.Formula;
                    WriteBack(r, c, to.Value);
                    if (!onlyData) to.Style = source.Style.Over(new StyleInfo());
                }
            }
            FpSpread?.Invalidate();
        }

        /// <summary>Puts a line border round the outside of a block.</summary>
        public void SetOutlineBorder(CellRange range, LineBorder border)
        {
            for (int r = range.Row; r < range.Row + range.RowCount; r++)
                for (int c = range.Column; c < range.Column + range.ColumnCount; c++)
                    Cells[r, c].Border = new LineBorder(border.Color, border.Thickness, c == range.Column, r == range.Row,
                        c == range.Column + range.ColumnCount - 1, r == range.Row + range.RowCount - 1);
        }

        /// <summary>Inserts (delta &gt; 0) or removes (delta &lt; 0) rows or columns at an index, moving what follows.</summary>
        internal void Shift(bool rows, int at, int delta)
        {
            int Move(int i) => i >= at ? i + delta : i;
            bool Gone(int i) => delta < 0 && i >= at + delta && i < at;
            var cells = data.ToList();
            data.Clear();
            foreach (var kv in cells)
            {
                int i = rows ? kv.Key.Item1 : kv.Key.Item2;
                if (!Gone(i)) data[rows ? (Move(i), kv.Key.Item2) : (kv.Key.Item1, Move(i))] = kv.Value;
            }
            foreach (var kv in textIndents.ToList())
            {
                textIndents.Remove(kv.Key);
                int i = rows ? kv.Key.Item1 : kv.Key.Item2;
                if (!Gone(i)) textIndents[rows ? (Move(i), kv.Key.Item2) : (kv.Key.Item1, Move(i))] = kv.Value;
            }
            var kept = spans.Where(s => !Gone(rows ? s.Row : s.Column)).ToList();
            spans.Clear();
            foreach (var s in kept)
                spans.Add(rows ? new CellRange(Move(s.Row), s.Column, s.RowCount, s.ColumnCount) : new CellRange(s.Row, Move(s.Column), s.RowCount, s.ColumnCount));
            foreach (var kv in bound.ToList())
            {
                bound.Remove(kv.Key);
                int i = rows ? kv.Key.Item1 : kv.Key.Item2;
                if (!Gone(i)) bound[rows ? (Move(i), kv.Key.Item2) : (kv.Key.Item1, Move(i))] = kv.Value;
            }
            var lines = rows ? rowData : columnData;
            var moved = lines.Where(l => l.Key >= 0).ToList();
            foreach (var kv in moved) lines.Remove(kv.Key);
            foreach (var kv in moved)
                if (!Gone(kv.Key)) lines[Move(kv.Key)] = kv.Value;
            if (rows) RowCount += delta; else ColumnCount += delta;
            FpSpread?.Invalidate();
        }

        /// <summary>Moves one row or column, with its cells and settings, to another index.</summary>
        internal void MoveLine(bool rows, int from, int to)
        {
            var lines = rows ? rowData : columnData;
            var cells = data.Where(kv => (rows ? kv.Key.Item1 : kv.Key.Item2) == from).ToList();
            lines.TryGetValue(from, out var line);
            Shift(rows, from + 1, -1);
            Shift(rows, to, 1);
            lines.Remove(to);
            if (line != null) lines[to] = line;
            foreach (var kv in cells) data[rows ? (to, kv.Key.Item2) : (kv.Key.Item1, to)] = kv.Value;
        }

        public class SaveAutoSortColumns
        {
            public SaveAutoSortColumns(BitArray columns, BitArray ascending) { Columns = columns; Ascending = ascending; }
            internal BitArray Columns { get; }
            internal BitArray Ascending { get; }
        }
    }

    public class RowFilter : IRowFilter
    {
        public bool ShowFilterIndicator { get; set; }
        public List<FilterColumnDefinition> ColumnDefinitions { get; } = new List<FilterColumnDefinition>();
    }

    public class CustomFillSeriesList
    {
        internal readonly List<string[]> lists = new List<string[]>();
        public void AddList(string[] list) => lists.Add(list);
    }

    public class CellPadding
    {
        public int All { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
    }

    public partial class Cell
    {
        public bool CanFocus { get => sheet.GetStyle(Row1, Column1).CanFocus; set => Set(d => d.Style.CanFocus = value); }
        public NoteStyle NoteStyle { get => First?.NoteStyle ?? NoteStyle.Hidden; set => Set(d => d.NoteStyle = value); }
        public CellPadding CellPadding => sheet.Data(Row1, Column1, true).Padding;
        public void ResetBorder() => Set(d => d.Style.Border = null);
    }

    public partial class FpSpread
    {
        private string password;

        public bool EnableDragFillMenu { get; set; }
        public CustomFillSeriesList CustomFillSeriesList { get; } = new CustomFillSeriesList();
        public ScrollBarTrackPolicy ScrollBarTrackPolicy { get; set; }
        public SelectionBlockOptions SelectionBlockOptions { get; set; } = SelectionBlockOptions.Cells | SelectionBlockOptions.Rows | SelectionBlockOptions.Columns | SelectionBlockOptions.Sheet;
        public bool AllowRowMove { get; set; }
        public bool AllowRowMoveMultiple { get; set; }
        public bool AllowColumnMove { get; set; }
        public bool AllowColumnMoveMultiple { get; set; }
        public bool ShowDragBandOnMoving { get; set; }

        public event EditorNotifyEventHandler ButtonClicked;

        private (bool Columns, int Index)? headerAnchor;
        private CellRange movedLines;

        /// <summary>Whole rows (or columns) from one line to another.</summary>
        private static CellRange LineBlock(bool columns, int from, int to)
            => columns ? new CellRange(-1, Math.Min(from, to), -1, Math.Abs(to - from) + 1) : new CellRange(Math.Min(from, to), -1, Math.Abs(to - from) + 1, -1);

        /// <summary>A press on a line's header picks up the lines that dragging it moves, where moving is allowed: with the Multiple flag on, the
        /// selected lines if the pressed one is among them (the press then keeps the selection: returns false); with it
        /// off, the pressed line. Without Shift, the pressed line is where selecting starts.</summary>
        private bool PressHeader(SheetView sheet, bool columns, int line)
        {
            bool shift = (ModifierKeys & System.Windows.Forms.Keys.Shift) != 0, multiple = columns ? AllowColumnMoveMultiple && AllowColumnMove : AllowRowMoveMultiple && AllowRowMove;
            var block = sheet.selections.LastOrDefault();
            movedLines = shift ? null : !multiple ? ((columns ? AllowColumnMove : AllowRowMove) ? LineBlock(columns, line, line) : null)
                : block != null && (columns ? block.Row < 0 && line >= block.Column && line < block.Column + block.ColumnCount
                    : block.Column < 0 && line >= block.Row && line < block.Row + block.RowCount) ? block : null;
            if (!shift || headerAnchor?.Columns != columns) headerAnchor = (columns, line);
            return !multiple || movedLines == null;
        }

        /// <summary>Dragging from a pressed header that picked up no lines selects the lines from where selecting started.</summary>
        private bool DragHeader(SheetView sheet, Point p)
        {
            if (pressedHeader == null || movedLines != null) return false;
            bool columns = pressedHeader.Value.Columns;
            int to = Find(sheet, !columns, Lines(sheet, !columns), columns ? p.X : p.Y);
            if (to < 0 || !HeaderSelects(columns)) return true;
            sheet.ClearSelection();
            sheet.selections.Add(LineBlock(columns, headerAnchor.Value.Index, to));
            Invalidate();
            return true;
        }

        /// <summary>Moves the block's lines together by a number of lines, as far as the sheet's edge allows, and selects them.</summary>
        private void MoveLines(SheetView sheet, bool columns, CellRange block, int by)
        {
            int first = columns ? block.Column : block.Row, count = columns ? block.ColumnCount : block.RowCount;
            by = Math.Max(-first, Math.Min(by, (columns ? sheet.ColumnCount : sheet.RowCount) - first - count));
            for (int k = 0; k < count; k++)
            {
                int i = by > 0 ? first + count - 1 - k : first + k;
                sheet.MoveLine(!columns, i, i + by);
            }
            sheet.ClearSelection();
            sheet.selections.Add(LineBlock(columns, first + by, first + by + count - 1));
        }

        /// <summary>Protects every sheet, or unprotects them when the password is the one they were protected with.</summary>
        public bool SetProtect(bool protect, string password)
        {
            if (!protect && (this.password ?? "") != (password ?? "")) return false;
            this.password = protect ? password : null;
            foreach (var sheet in Sheets) sheet.Protect = protect;
            return true;
        }

        /// <summary>The block that pressing on one cell and dragging to another selects, as the operation mode, the
        /// selection policy and unit and the block options say: one cell (Single, SingleSelect, no Cells blocks),
        /// whole rows (Row unit, RowMode) or whole columns (Column unit).</summary>
        internal CellRange SelectionBlock(SheetView sheet, int row, int column, int row2, int column2)
        {
            bool rows = sheet.SelectionUnit == SelectionUnit.Row || sheet.OperationMode == OperationMode.RowMode;
            if (sheet.SelectionPolicy == SelectionPolicy.Single || sheet.OperationMode == OperationMode.SingleSelect
                || sheet.OperationMode == OperationMode.RowMode || !rows && sheet.SelectionUnit == SelectionUnit.Cell && (SelectionBlockOptions & SelectionBlockOptions.Cells) == 0)
                (row2, column2) = (row, column);
            int r = Math.Min(row, row2), c = Math.Min(column, column2), rowCount = Math.Abs(row - row2) + 1, columnCount = Math.Abs(column - column2) + 1;
            return rows ? new CellRange(r, -1, rowCount, -1) : sheet.SelectionUnit == SelectionUnit.Column ? new CellRange(-1, c, -1, columnCount) : new CellRange(r, c, rowCount, columnCount);
        }

        /// <summary>Whether a click on a column (or row) header selects that line: where the block options allow it.</summary>
        internal bool HeaderSelects(bool columns) => (SelectionBlockOptions & (columns ? SelectionBlockOptions.Columns : SelectionBlockOptions.Rows)) != 0;

        /// <summary>The selected block whose bottom-right corner is under a point, where drag fill is on; else null.</summary>
        internal CellRange FillCorner(Point p)
        {
            var sheet = ActiveSheet;
            var block = sheet?.selections.LastOrDefault();
            if (!AllowDragFill || block == null || block.Row < 0 || block.Column < 0) return null;
            var corner = CellBounds(sheet, block.Row + block.RowCount - 1, block.Column + block.ColumnCount - 1);
            return Math.Abs(p.X - corner.Right) <= 4 && Math.Abs(p.Y - corner.Bottom) <= 4 ? block : null;
        }

        /// <summary>The block that dragging a block's corner to a cell reaches (down, up, right or left, whichever
        /// goes furthest); when fill is asked, it is filled as a series, through FillRange's own fill.</summary>
        internal CellRange DragFill(SheetView sheet, CellRange from, int row, int column, bool fill)
        {
            int down = row - (from.Row + from.RowCount - 1), up = from.Row - row, right = column - (from.Column + from.ColumnCount - 1), left = from.Column - column;
            int most = Math.Max(Math.Max(down, up), Math.Max(right, left));
            if (most <= 0) return from;
            var direction = most == down ? FillDirection.Down : most == up ? FillDirection.Up : most == right ? FillDirection.Right : FillDirection.Left;
            bool vertical = direction == FillDirection.Down || direction == FillDirection.Up;
            var reached = new CellRange(direction == FillDirection.Up ? row : from.Row, direction == FillDirection.Left ? column : from.Column,
                from.RowCount + (vertical ? most : 0), from.ColumnCount + (vertical ? 0 : most));
            if (fill) sheet.ByUser(reached, () => sheet.Fill(from.Row, from.Column, from.RowCount, from.ColumnCount, most, direction, DragFillDataOnly, false, true, CustomFillSeriesList));
            return reached;
        }

        /// <summary>The cell under a point of the grid as a one-cell range, or a range with counts -1.</summary>
        public CellRange GetCellFromPixel(int rowViewportIndex, int columnViewportIndex, int x, int y)
        {
            var (row, column) = HitTest(new Point(x, y));
            return row < 0 ? new CellRange(-1, -1, -1, -1) : new CellRange(row, column, 1, 1);
        }

        /// <summary>Empties every sheet and turns dropping off.</summary>
        public void Reset()
        {
            foreach (var sheet in Sheets) sheet.Reset();
            AllowDrop = false;
            Invalidate();
        }
    }
}

namespace FarPoint.Win.Spread.Model
{
    public enum SelectionPolicy { Single, Range, MultiRange }
    public enum SelectionUnit { Cell, Row, Column }
    public enum MergePolicy { None, Always, Restricted }
}
