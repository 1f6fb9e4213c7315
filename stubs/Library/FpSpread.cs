// Stand-in for the spreadsheet control library (not to be had here): the control draws the active sheet as a
// plain grid (a visible title, headers, cell text, the cell types' own painting, sheet tabs) and raises the events
// that a click, a key or an edit in that grid means. It renders nothing else; formulas are computed in Computing.cs.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using GrapeCity.Win.Spread.InputMan.CellType;

namespace FarPoint.Win.Spread
{
    public partial class FpSpread : Control, ISupportInitialize
    {
        private const int TabHeight = 22;
        private int activeSheetIndex;
        private int topRow, leftColumn;
        private Control editor;
        private (int Row, int Column)? anchor;
        private (bool Columns, int Index)? pressedHeader;
        private CellRange fillFrom;
        private int pressedAt;

        public FpSpread() : this(LegacyBehaviors.None) { }

        public FpSpread(LegacyBehaviors legacyBehaviors)
        {
            Sheets = new SheetViewCollection(this);
            // These scroll bar objects only hold the settings given to them, and this stub draws
            // no scroll bar. The library's control shows scroll bars beside the grid.
            HorizontalScrollBar = new FpScrollBar();
            VerticalScrollBar = new FpScrollBar();
            DoubleBuffered = true;
            BackColor = Color.White;
            SetStyle(ControlStyles.Selectable, true);
        }

        public SheetViewCollection Sheets { get; }
        public FpScrollBar HorizontalScrollBar { get; }
        public FpScrollBar VerticalScrollBar { get; }
        public bool AllowUserFormulas { get; set; }
        public bool AllowCellOverflow { get => allowCellOverflow; set { allowCellOverflow = value; Invalidate(); } }
        private bool allowCellOverflow;
        public TabStripPolicy TabStripPolicy { get; set; }
        public bool TabStripInsertTab { get; set; }
        public ButtonDrawModes ButtonDrawMode { get; set; }

        public int ActiveSheetIndex
        {
            get => activeSheetIndex;
            set
            {
                if (value == activeSheetIndex) return;
                EndEdit();
                activeSheetIndex = value;
                topRow = leftColumn = 0;
                Invalidate();
                ActiveSheetChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public SheetView ActiveSheet
        {
            get => activeSheetIndex >= 0 && activeSheetIndex < Sheets.Count ? Sheets[activeSheetIndex] : null;
            set => ActiveSheetIndex = Sheets.IndexOf(value);
        }

        public event EventHandler ActiveSheetChanged;
        public event CellClickEventHandler CellClick;
        public event ChangeEventHandler Change;
        public event EditorNotifyEventHandler EditChange;
        public event LeaveCellEventHandler LeaveCell;
        public event EnterCellEventHandler EnterCell;
        public event SheetTabClickEventHandler SheetTabClick;

        public void BeginInit() { }
        public void EndInit() { }

        #region Drawing

        /// <summary>Draws a cell's text as its style places it; numbers go right unless aligned otherwise.</summary>
        internal static void DrawText(Graphics g, Rectangle r, Appearance appearance, string text, bool isNumber)
        {
            if (string.IsNullOrEmpty(text)) return;
            var format = new StringFormat(StringFormatFlags.NoWrap) { Trimming = StringTrimming.EllipsisCharacter };
            var h = appearance.HorizontalAlignment;
            format.Alignment = h == CellHorizontalAlignment.Center ? StringAlignment.Center
                : h == CellHorizontalAlignment.Right || (h == CellHorizontalAlignment.General && isNumber) ? StringAlignment.Far : StringAlignment.Near;
            var v = appearance.VerticalAlignment;
            format.LineAlignment = v == CellVerticalAlignment.Top ? StringAlignment.Near : v == CellVerticalAlignment.Center ? StringAlignment.Center : StringAlignment.Far;
            using (var brush = new SolidBrush(appearance.ForeColor.IsEmpty ? Color.Black : appearance.ForeColor))
                g.DrawString(Fitted(g, r, appearance, text, isNumber), appearance.Font ?? SystemFonts.DefaultFont, brush, new Rectangle(r.X + 2 + appearance.TextIndent, r.Y + 1, r.Width - 4 - appearance.TextIndent, r.Height - 2), format);
        }

        /// <summary>The text drawn in a cell: a number wider than the cell shows as # signs across it, as a worksheet shows it;
        /// a General one first drops as many decimals as it must, rounded half away from zero, to fit within the cell's margins.</summary>
        internal static string Fitted(Graphics g, Rectangle r, Appearance appearance, string text, bool isNumber)
        {
            var font = appearance.Font ?? SystemFonts.DefaultFont;
            int width = r.Width - appearance.TextIndent - (appearance.General ? 4 : 0);
            if (!isNumber || g.MeasureString(text, font).Width <= width) return text;
            int point = text.IndexOf(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, StringComparison.Ordinal);
            if (appearance.General && point >= 0 && decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out var number))
                for (int decimals = text.Length - point - 2; decimals >= 0; decimals--)
                {
                    var rounded = ((double)Math.Round(number, decimals, MidpointRounding.AwayFromZero)).ToString(CultureInfo.CurrentCulture);
                    if (g.MeasureString(rounded, font).Width <= width) return rounded;
                }
            var signs = "#";
            while (g.MeasureString(signs + "#", font).Width <= width) signs += "#";
            return signs;
        }

        /// <summary>Where each shown row (or column) starts: the frozen ones first, then those from the scroll
        /// position on, then the trailing frozen ones.</summary>
        private List<(int Index, float Pos)> Lines(SheetView sheet, bool rows)
        {
            int count = rows ? sheet.RowCount : sheet.ColumnCount;
            int frozen = Math.Min(count, rows ? sheet.FrozenRowCount : sheet.FrozenColumnCount);
            int trailing = Math.Max(0, Math.Min(count - frozen, rows ? sheet.FrozenTrailingRowCount : sheet.FrozenTrailingColumnCount));
            float pos = rows ? TitleHeight(sheet) + HeaderHeight(sheet) : HeaderWidth(sheet);
            float end = rows ? Height - (Sheets.Count > 0 ? TabHeight : 0) : Width, tail = 0;
            var list = new List<(int, float)>();
            void Add(int i) { if (Size(sheet, rows, i) > 0) list.Add((i, pos)); pos += Size(sheet, rows, i); }
            for (int i = 0; i < frozen; i++) Add(i);
            for (int i = count - trailing; i < count; i++) tail += Size(sheet, rows, i);
            for (int i = Math.Max(frozen, rows ? topRow : leftColumn); i < count - trailing && pos < end - tail; i++) Add(i);
            if (trailing > 0) pos = Math.Min(pos, end - tail);
            for (int i = count - trailing; i < count; i++) Add(i);
            return list;
        }

        private static float Size(SheetView s, bool rows, int i)
            => rows ? (RowVisible(s, i) ? s.GetRowHeight(i) : 0) : (ColumnVisible(s, i) ? s.GetColumnWidth(i) : 0);
        private static int HeaderHeight(SheetView s) => s.ColumnHeader.Visible ? s.ColumnHeader.Size * s.ColumnHeader.RowCount : 0;
        private static int HeaderWidth(SheetView s) => s.RowHeader.Visible ? s.RowHeader.Size : 0;
        /// <summary>The band of the sheet's title above its column header, where the title is visible.</summary>
        private int TitleHeight(SheetView s) => s.TitleInfo.Visible ? Font.Height + 8 : 0;

        /// <summary>Where a line starts; one scrolled out of view lies before the next shown one.</summary>
        private static float PosOf(SheetView sheet, bool rows, List<(int Index, float Pos)> lines, int index)
        {
            foreach (var l in lines)
                if (l.Index == index) return l.Pos;
                else if (l.Index > index)
                {
                    float pos = l.Pos;
                    for (int i = index; i < l.Index; i++) pos -= Size(sheet, rows, i);
                    return pos;
                }
            return 100000;
        }

        /// <summary>The line under a coordinate (past the last shown one, counting on), or -1.</summary>
        private static int Find(SheetView sheet, bool rows, List<(int Index, float Pos)> lines, int p)
        {
            foreach (var l in lines)
                if (p >= l.Pos && p < l.Pos + Size(sheet, rows, l.Index)) return l.Index;
            if (lines.Count == 0) return -1;
            var (index, pos) = lines[lines.Count - 1];
            for (int count = rows ? sheet.RowCount : sheet.ColumnCount; index < count && pos <= p; pos += Size(sheet, rows, index++))
                if (p < pos + Size(sheet, rows, index)) return index;
            return -1;
        }

        /// <summary>The cell at a point of the grid, or (-1, -1); spans answer with their anchor.</summary>
        internal (int Row, int Column) HitTest(Point p)
        {
            var sheet = ActiveSheet;
            if (sheet == null) return (-1, -1);
            int row = Find(sheet, true, Lines(sheet, true), p.Y), column = Find(sheet, false, Lines(sheet, false), p.X);
            if (row < 0 || column < 0) return (-1, -1);
            var span = sheet.GetSpanCell(row, column);
            return span == null ? (row, column) : (span.Row, span.Column);
        }

        private static bool RowVisible(SheetView s, int r) => !s.rowData.TryGetValue(r, out var d) || d.Visible;
        private static bool ColumnVisible(SheetView s, int c) => !s.columnData.TryGetValue(c, out var d) || d.Visible;

        /// <summary>The rectangle of a cell, or of the whole span it anchors.</summary>
        internal Rectangle CellBounds(SheetView sheet, int row, int column)
        {
            var span = sheet.GetSpanCell(row, column);
            int rows = span?.RowCount ?? 1, columns = span?.ColumnCount ?? 1;
            float y = PosOf(sheet, true, Lines(sheet, true), row), x = PosOf(sheet, false, Lines(sheet, false), column);
            float h = 0, w = 0;
            for (int r = row; r < row + rows; r++) h += Size(sheet, true, r);
            for (int c = column; c < column + columns; c++) w += Size(sheet, false, c);
            return new Rectangle((int)x, (int)y, (int)w, (int)h);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            var sheet = ActiveSheet;
            int gridHeight = Height - (Sheets.Count > 0 ? TabHeight : 0);
            if (sheet != null)
            {
                g.SetClip(new Rectangle(0, 0, Width, gridHeight));
                PaintSheet(g, sheet, gridHeight);
                PaintOverlays(g, sheet);
                PaintArrows(g, sheet);
                g.ResetClip();
            }
            PaintTabs(g, gridHeight);
        }

        private void PaintSheet(Graphics g, SheetView sheet, int gridHeight)
        {
            int headerHeight = HeaderHeight(sheet), headerWidth = HeaderWidth(sheet), top = TitleHeight(sheet);
            var rows = Lines(sheet, true);
            var columns = Lines(sheet, false);
            var covered = new HashSet<(int, int)>();
            using (var gridPen = new Pen(sheet.HorizontalGridLine?.Color ?? Color.LightGray))
                foreach (var r in rows)
                    foreach (var c in columns)
                        if (!covered.Contains((r.Index, c.Index)))
                            PaintCell(g, sheet, r.Index, c.Index, covered, gridPen);
            using (var brush = new SolidBrush(Color.FromArgb(40, 0, 90, 200)))
                foreach (var s in sheet.selections.Where(s => s.RowCount != 1 || s.ColumnCount != 1))
                    foreach (var r in rows)
                        foreach (var c in columns)
                            if ((s.Row < 0 || r.Index >= s.Row && r.Index < s.Row + s.RowCount) && (s.Column < 0 || c.Index >= s.Column && c.Index < s.Column + s.ColumnCount))
                                g.FillRectangle(brush, c.Pos, r.Pos, Size(sheet, false, c.Index), Size(sheet, true, r.Index));
            PaintSparklines(g, sheet);
            PaintSlicers(g, sheet);
            using (var headerBrush = new SolidBrush(Color.FromArgb(240, 240, 240)))
            using (var headerPen = new Pen(Color.Silver))
            {
                var header = new Appearance { HorizontalAlignment = CellHorizontalAlignment.Center, VerticalAlignment = CellVerticalAlignment.Center, Font = Font };
                int size = sheet.ColumnHeader.Size, headerRows = sheet.ColumnHeader.RowCount;
                var cells = sheet.ColumnHeader.store;
                if (headerHeight > 0)
                    for (int hr = 0; hr < headerRows; hr++)
                        foreach (var c in columns)
                        {
                            var span = cells?.GetSpanCell(hr, c.Index);
                            if (span != null && (span.Row != hr || span.Column != c.Index)) continue;
                            float w = 0;
                            for (int i = c.Index; i < c.Index + (span?.ColumnCount ?? 1); i++) w += Size(sheet, false, i);
                            var rect = new Rectangle((int)c.Pos, top + hr * size, (int)w, size * (span?.RowCount ?? 1));
                            g.FillRectangle(headerBrush, rect);
                            g.DrawRectangle(headerPen, rect);
                            var value = cells?.Data(hr, c.Index, false)?.Value;
                            var text = (value == null ? null : cells.Formatted(hr, c.Index, cells.GetStyle(hr, c.Index).CellType, value) ?? value.ToString())
                                ?? (hr < headerRows - 1 ? "" : sheet.columnData.TryGetValue(c.Index, out var d) && d.Label != null ? d.Label : ColumnName(c.Index));
                            if (hr == headerRows - 1 && cells?.GetStyle(hr, c.Index).CellType is BaseCellType type) type.PaintCell(g, rect, header, text, false, false, 1f);
                            else DrawText(g, rect, header, text, false);
                        }
                if (headerWidth > 0)
                    foreach (var r in rows)
                    {
                        var rect = new Rectangle(0, (int)r.Pos, headerWidth, (int)sheet.GetRowHeight(r.Index));
                        g.FillRectangle(headerBrush, rect);
                        g.DrawRectangle(headerPen, rect);
                        DrawText(g, rect, header, sheet.rowData.TryGetValue(r.Index, out var d) && d.Label != null ? d.Label : (r.Index + 1).ToString(), false);
                    }
                if (headerWidth > 0 && headerHeight > 0)
                    g.FillRectangle(headerBrush, 0, top, headerWidth, headerHeight);
                if (top > 0)
                {
                    g.FillRectangle(Brushes.White, 0, 0, Width, top);
                    DrawText(g, new Rectangle(0, 0, Width, top), new Appearance { VerticalAlignment = CellVerticalAlignment.Center, Font = Font }, sheet.TitleInfo.Text, false);
                }
            }
            // Frozen rows and columns end at a dark line.
            foreach (var (count, rowLines, lines) in new[] { (sheet.FrozenRowCount, true, rows), (sheet.FrozenColumnCount, false, columns) })
                if (count > 0)
                {
                    float at = PosOf(sheet, rowLines, lines, count - 1) + Size(sheet, rowLines, count - 1);
                    if (rowLines) g.DrawLine(Pens.DimGray, 0, at, Width, at); else g.DrawLine(Pens.DimGray, at, 0, at, gridHeight);
                }
        }

        private void PaintCell(Graphics g, SheetView sheet, int row, int column, HashSet<(int, int)> covered, Pen gridPen)
        {
            var span = sheet.GetSpanCell(row, column);
            if (span != null)
            {
                for (int r = span.Row; r < span.Row + span.RowCount; r++)
                    for (int c = span.Column; c < span.Column + span.ColumnCount; c++)
                        covered.Add((r, c));
                row = span.Row;
                column = span.Column;
            }
            var rect = CellBounds(sheet, row, column);
            var table = sheet.GetTable(row, column);
            var style = new StyleInfo { BackColor = sheet.RuleBackColor(row, column) }.Over(sheet.GetStyle(row, column).Over(table?.Look(row, column, Font)));
            using (var brush = new SolidBrush(style.BackColor.IsEmpty ? Color.White : style.BackColor)) g.FillRectangle(brush, rect);
            var d = sheet.Data(row, column, false);
            object value = d?.Value ?? (d?.Formula != null ? "=" + Localize(d.Formula) : null);
            // Merging: a cell that shows the same value as the one before it (above, or to the left) draws no text,
            // and no grid line parts it from the next one that does.
            bool Same(int r, int c) => value != null && Equals(value, sheet.Data(r, c, false)?.Value);
            bool mergeColumn = SheetView.Merge(sheet.columnMerge, column) != Model.MergePolicy.None;
            bool mergeRow = SheetView.Merge(sheet.rowMerge, row) != Model.MergePolicy.None;
            if (sheet.HorizontalGridLine?.Type != GridLineType.None && !(mergeColumn && Same(row + 1, column)))
                g.DrawLine(gridPen, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
            if (sheet.VerticalGridLine?.Type != GridLineType.None && !(mergeRow && Same(row, column + 1)))
                g.DrawLine(gridPen, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
            PaintBorder(g, rect, style.Border, sheet.EnableDiagonalLine);
            table?.Paint(g, rect, row, column);
            if (mergeColumn && row > 0 && Same(row - 1, column) || mergeRow && column > 0 && Same(row, column - 1))
                value = null;
            var appearance = new Appearance
            {
                BackColor = style.BackColor, ForeColor = style.ForeColor, Font = style.Font ?? Font,
                HorizontalAlignment = style.HorizontalAlignment, VerticalAlignment = style.VerticalAlignment, TextIndent = sheet.textIndents.TryGetValue((row, column), out var indent) ? indent : 0,
                Text = sheet.Formatted(row, column, style.CellType, value), General = sheet.General(row, column, style.CellType, value)
            };
            bool selected = Focused && row == sheet.ActiveRowIndex && column == sheet.ActiveColumnIndex;
            var textRect = rect;
            if (AllowCellOverflow && span == null && value is string text && (style.CellType == null || style.CellType is GeneralCellType)
                && style.HorizontalAlignment <= CellHorizontalAlignment.Left)
            {
                // Text runs on over the empty cells to its right, which then draw no grid line of their own.
                float need = g.MeasureString(text, appearance.Font).Width + 4;
                for (int c = column + 1; textRect.Width < need && c < sheet.ColumnCount && Empty(sheet, row, c); c++)
                {
                    if (!ColumnVisible(sheet, c)) continue;
                    covered.Add((row, c));
                    var next = CellBounds(sheet, row, c);
                    var nextStyle = sheet.GetStyle(row, c);
                    if (!nextStyle.BackColor.IsEmpty)
                        using (var brush = new SolidBrush(nextStyle.BackColor)) g.FillRectangle(brush, next);
                    if (sheet.HorizontalGridLine?.Type != GridLineType.None)
                        g.DrawLine(gridPen, next.Left, next.Bottom - 1, next.Right - 1, next.Bottom - 1);
                    PaintBorder(g, next, nextStyle.Border, false);
                    textRect.Width = next.Right - textRect.X;
                }
            }
            if (!PaintVisualization(g, rect, value, sheet))
                (style.CellType as BaseCellType ?? new GeneralCellType()).PaintCell(g, textRect, appearance, value, selected, style.Locked, 1f);
            if (row == sheet.ActiveRowIndex && column == sheet.ActiveColumnIndex)
                using (var pen = new Pen(Color.FromArgb(33, 115, 70), 2)) g.DrawRectangle(pen, Rectangle.Inflate(rect, -1, -1));
        }

        private static bool Empty(SheetView sheet, int row, int column)
        {
            var d = sheet.Data(row, column, false);
            return d?.Value == null && d?.Formula == null && sheet.GetSpanCell(row, column) == null;
        }

        private static void PaintBorder(Graphics g, Rectangle r, FarPoint.Win.IBorder border, bool diagonals)
        {
            void Side(Color color, int width, int x1, int y1, int x2, int y2, FarPoint.Win.ComplexBorderSideStyle style = FarPoint.Win.ComplexBorderSideStyle.None)
            {
                using (var pen = new Pen(color, Math.Max(1, width)) { DashStyle = FarPoint.Win.ComplexBorderSide.Dash(style) })
                    g.DrawLine(pen, x1, y1, x2, y2);
            }
            if (border is FarPoint.Win.LineBorder line)
            {
                if (line.Left) Side(line.Color, line.Thickness, r.Left, r.Top, r.Left, r.Bottom - 1);
                if (line.Top) Side(line.Color, line.Thickness, r.Left, r.Top, r.Right - 1, r.Top);
                if (line.Right) Side(line.Color, line.Thickness, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
                if (line.Bottom) Side(line.Color, line.Thickness, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
            }
            else if (border is FarPoint.Win.ComplexBorder complex)
            {
                var (left, top, right, bottom, diagonal) = (complex.Left, complex.Top, complex.Right, complex.Bottom, complex.Diagonal);
                if (left != null) Side(left.Color, left.Width, r.Left, r.Top, r.Left, r.Bottom - 1, left.Style);
                if (top != null) Side(top.Color, top.Width, r.Left, r.Top, r.Right - 1, r.Top, top.Style);
                if (right != null) Side(right.Color, right.Width, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1, right.Style);
                if (bottom != null) Side(bottom.Color, bottom.Width, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1, bottom.Style);
                if (diagonals && diagonal != null && complex.DiagonalUp) Side(diagonal.Color, diagonal.Width, r.Left, r.Bottom - 1, r.Right - 1, r.Top, diagonal.Style);
                if (diagonals && diagonal != null && complex.DiagonalDown) Side(diagonal.Color, diagonal.Width, r.Left, r.Top, r.Right - 1, r.Bottom - 1, diagonal.Style);
            }
        }

        private void PaintTabs(Graphics g, int top)
        {
            float x = 2;
            for (int i = 0; i < Sheets.Count; i++)
            {
                if (!Sheets[i].Visible) continue;
                var size = g.MeasureString(Sheets[i].SheetName ?? "", Font);
                var rect = new RectangleF(x, top, size.Width + 16, TabHeight - 2);
                g.FillRectangle(i == activeSheetIndex ? Brushes.White : Brushes.Gainsboro, rect);
                g.DrawRectangle(Pens.Gray, rect.X, rect.Y, rect.Width, rect.Height);
                g.DrawString(Sheets[i].SheetName, Font, Brushes.Black, x + 8, top + 3);
                x += rect.Width + 2;
            }
        }

        private int TabAt(Point p)
        {
            if (p.Y < Height - TabHeight) return -1;
            using (var g = CreateGraphics())
            {
                float x = 2;
                for (int i = 0; i < Sheets.Count; i++)
                {
                    if (!Sheets[i].Visible) continue;
                    x += g.MeasureString(Sheets[i].SheetName ?? "", Font).Width + 18;
                    if (p.X < x) return i;
                }
            }
            return -1;
        }

        /// <summary>After a sheet is hidden or shown: a hidden active sheet gives way to the next visible one.</summary>
        internal void SheetShown(SheetView sheet)
        {
            for (int i = 1; i < Sheets.Count && !sheet.Visible && sheet == ActiveSheet; i++)
                if (Sheets[(activeSheetIndex + i) % Sheets.Count].Visible) ActiveSheetIndex = (activeSheetIndex + i) % Sheets.Count;
            Invalidate();
        }

        /// <summary>A1-style letters of a zero-based column index: 0 is A, 26 is AA.</summary>
        internal static string ColumnName(int column)
        {
            string name = "";
            for (int c = column + 1; c > 0; c = (c - 1) / 26)
                name = (char)('A' + (c - 1) % 26) + name;
            return name;
        }

        #endregion

        #region Mouse, keys and editing

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            EndEdit();
            int tab = TabAt(e.Location);
            if (tab >= 0)
            {
                var args = new SheetTabClickEventArgs(tab);
                SheetTabClick?.Invoke(this, args);
                if (!args.Cancel) ActiveSheetIndex = tab;
                return;
            }
            if (SlicerMouseDown(e)) return;
            var sheet = ActiveSheet;
            if (sheet == null || e.Button == MouseButtons.Left && (fillFrom = FillCorner(e.Location)) != null) return;
            int r = Find(sheet, true, Lines(sheet, true), e.Y), c = Find(sheet, false, Lines(sheet, false), e.X);
            bool headerRow = e.Y >= TitleHeight(sheet) && e.Y < TitleHeight(sheet) + HeaderHeight(sheet), headerColumn = e.X < HeaderWidth(sheet);
            bool columnHeader = headerRow && c >= 0, rowHeader = headerColumn && r >= 0;
            if (columnHeader || rowHeader)
            {
                var args = new CellClickEventArgs(sheet, columnHeader ? 0 : r, rowHeader ? 0 : c, e.X, e.Y, e.Button, columnHeader, rowHeader);
                CellClick?.Invoke(this, args);
                if (args.Cancel || e.Button != MouseButtons.Left) return;
                pressedHeader = (columnHeader, columnHeader ? c : r);
                if (!PressHeader(sheet, columnHeader, columnHeader ? c : r) || !HeaderSelects(columnHeader)) return;
                sheet.ClearSelection();
                sheet.selections.Add(LineBlock(columnHeader, headerAnchor.Value.Index, columnHeader ? c : r));
                Invalidate();
                return;
            }
            var (row, column) = HitTest(e.Location);
            // A click on the header corner selects every cell, where the block options allow it.
            if (row < 0 && e.Button == MouseButtons.Left && headerRow && headerColumn && (SelectionBlockOptions & SelectionBlockOptions.Sheet) != 0)
            {
                sheet.ClearSelection();
                sheet.AddSelection(-1, -1, -1, -1);
            }
            if (row < 0) return;
            var click = new CellClickEventArgs(sheet, row, column, e.X, e.Y, e.Button, false, false);
            CellClick?.Invoke(this, click);
            if (click.Cancel) return;
            MoveTo(row, column);
            if (e.Button != MouseButtons.Left) return;
            anchor = (row, column);
            pressedAt = Environment.TickCount;
            sheet.ClearSelection();
            sheet.selections.Add(SelectionBlock(sheet, row, column, row, column));
            ClickButton(sheet, row, column, e.Location);
            if (DropDownItems(sheet, row, column) != null) BeginEdit(null);
        }

        /// <summary>Dragging with the left button held widens the selection from where it was pressed, or from the
        /// selection's corner, the extent to fill; the cursor is a cross over that corner.</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            FetchTextTip(e);
            if (AllowDragFill && e.Button == MouseButtons.None) Cursor = FillCorner(e.Location) != null ? Cursors.Cross : Cursors.Default;
            var sheet = ActiveSheet;
            if (sheet != null && e.Button == MouseButtons.Left && DragHeader(sheet, e.Location)) return;
            if (anchor == null && fillFrom == null || sheet == null || e.Button != MouseButtons.Left || editor != null) return;
            var (row, column) = HitTest(e.Location);
            if (row < 0) return;
            sheet.ClearSelection();
            sheet.selections.Add(fillFrom != null ? DragFill(sheet, fillFrom, row, column, false) : SelectionBlock(sheet, anchor.Value.Row, anchor.Value.Column, row, column));
            Invalidate();
        }

        /// <summary>Letting go over another header moves the lines picked up by the press there (see PressHeader);
        /// letting go of the selection's corner fills the extent dragged; a short click on a link follows it.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            var pressed = anchor;
            anchor = null;
            var sheet = ActiveSheet;
            var cell = sheet == null ? (Row: -1, Column: -1) : HitTest(e.Location);
            if (fillFrom != null && cell.Row >= 0)
            {
                sheet.ClearSelection();
                sheet.selections.Add(DragFill(sheet, fillFrom, cell.Row, cell.Column, true));
            }
            fillFrom = null;
            if (pressed == cell && e.Button == MouseButtons.Left && Environment.TickCount - pressedAt < 500) FollowLink(sheet, cell.Row, cell.Column);
            if (pressedHeader != null && sheet != null)
            {
                var (columns, from) = pressedHeader.Value;
                pressedHeader = null;
                int to = Find(sheet, !columns, Lines(sheet, !columns), columns ? e.X : e.Y);
                if (to >= 0 && to != from && movedLines != null) MoveLines(sheet, columns, movedLines, to - from);
            }
            base.OnMouseUp(e);
            SelectFloating(e);
        }

        /// <summary>A click on a check box or an option sets the cell's value; these and button cells raise ButtonClicked.</summary>
        private void ClickButton(SheetView sheet, int row, int column, Point p)
        {
            var style = sheet.GetStyle(row, column);
            if (Protected(sheet, row, column)) return;
            var cell = sheet.Cells[row, column];
            object value = null;
            if (style.CellType is CheckBoxCellType)
                value = !(cell.Value is bool on && on);
            else if (style.CellType is MultiOptionCellType options)
            {
                var rect = CellBounds(sheet, row, column);
                int chosen = -1;
                for (int i = 0; i < options.Items.Length; i++)
                    if (options.ItemBounds(rect, i).Contains(p)) chosen = i;
                if (chosen < 0) return;
                value = chosen;
            }
            else if (!(style.CellType is ButtonCellType)) return;
            sheet.ByUser(new CellRange(row, column, 1, 1), () =>
            {
                if (value != null) cell.Value = value;
                ButtonClicked?.Invoke(this, new EditorNotifyEventArgs(sheet, null, row, column));
            });
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            BeginEdit(null);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if ((ModifierKeys & Keys.Shift) != 0)
                leftColumn = Math.Max(0, Math.Min((ActiveSheet?.ColumnCount ?? 1) - 1, leftColumn - Math.Sign(e.Delta)));
            else
                topRow = Math.Max(0, Math.Min((ActiveSheet?.RowCount ?? 1) - 1, topRow - Math.Sign(e.Delta) * 3));
            Invalidate();
        }

        protected override bool IsInputKey(Keys keyData)
            => (keyData & Keys.KeyCode) >= Keys.Left && (keyData & Keys.KeyCode) <= Keys.Down || base.IsInputKey(keyData);

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            var sheet = ActiveSheet;
            if (sheet == null || e.Handled) return;
            int row = sheet.ActiveRowIndex, column = sheet.ActiveColumnIndex;
            if (e.KeyData == (Keys.Control | Keys.K) && Features.ExcelCompatibleKeyboardShortcuts)
            {
                using (var form = new HyperlinkForm(AsWorkbook().ActiveSheet)) form.ShowDialog(FindForm());
                return;
            }
            // F4 or Alt+Down opens a cell's drop-down where it has one.
            if ((e.KeyCode == Keys.F4 || e.KeyData == (Keys.Alt | Keys.Down)) && DropDownItems(sheet, row, column) != null) { BeginEdit(null); return; }
            switch (e.KeyCode)
            {
                case Keys.Up: row--; break;
                case Keys.Down: case Keys.Enter: row++; break;
                case Keys.Left: column--; break;
                case Keys.Right: case Keys.Tab: column++; break;
                case Keys.F2: BeginEdit(null); return;
                case Keys.Delete: if (!Protected(sheet, row, column)) SetCellText(sheet, row, column, null); return;
                default: return;
            }
            MoveTo(Math.Max(0, Math.Min(sheet.RowCount - 1, row)), Math.Max(0, Math.Min(sheet.ColumnCount - 1, column)));
            ScrollIntoView(sheet.ActiveRowIndex, sheet.ActiveColumnIndex);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!char.IsControl(e.KeyChar)) BeginEdit(e.KeyChar.ToString());
        }

        /// <summary>Makes a cell active, raising LeaveCell first (a handler may cancel the move) and EnterCell after.</summary>
        private void MoveTo(int row, int column)
        {
            var sheet = ActiveSheet;
            if (!sheet.GetStyle(row, column).CanFocus) { Invalidate(); return; }
            if (row == sheet.ActiveRowIndex && column == sheet.ActiveColumnIndex) { CellEntered(sheet, row, column); Invalidate(); return; }
            var leave = new LeaveCellEventArgs(sheet, sheet.ActiveRowIndex, sheet.ActiveColumnIndex, row, column);
            LeaveCell?.Invoke(this, leave);
            if (leave.Cancel) return;
            sheet.ActiveRowIndex = row;
            sheet.ActiveColumnIndex = column;
            CellEntered(sheet, row, column);
            EnterCell?.Invoke(this, new EnterCellEventArgs(sheet, row, column));
            Invalidate();
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(sheet, sheet.GetSelection(0)));
        }

        private void BeginEdit(string start)
        {
            var sheet = ActiveSheet;
            if (sheet == null || editor != null || sheet.OperationMode == OperationMode.ReadOnly
                || Protected(sheet, sheet.ActiveRowIndex, sheet.ActiveColumnIndex)) return;
            int row = sheet.ActiveRowIndex, column = sheet.ActiveColumnIndex;
            var cell = sheet.Cells[row, column];
            var combo = sheet.GetStyle(row, column).CellType as ComboBoxCellType;
            // A combo box cell opens its list; a List rule's cell its known list, unless the edit began with a typed key.
            if ((combo != null || start == null) && DropDownItems(sheet, row, column) is string[] items)
            {
                var list = new FarPoint.Win.FpCombo { DropDownStyle = combo?.Editable == false ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown, Bounds = CellBounds(sheet, row, column), MaxDropDownItems = Math.Max(1, combo?.MaxDrop ?? 8) };
                list.Items.AddRange(items);
                if (combo != null) list.SelectedItem = combo.FormatText(cell.Value);
                string typedText = combo == null ? cell.EditText : null;   // the text as left or typed, until Up or Down picks an item: Enter on the open list would put in the first item the text begins
                list.TextUpdate += (s, e) => typedText = list.Text;
                list.KeyUp += (s, e) => { if (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down) typedText = list.Text; };   // BackSpace and Delete raise no TextUpdate
                void Commit(string typed = null)
                {
                    if (editor != list || combo != null && list.SelectedItem == null) return;
                    CancelEdit();
                    if (combo == null) { SetCellText(sheet, row, column, typed ?? (string)list.SelectedItem); return; }   // a pick or the text goes in as typed
                    sheet.ByUser(new CellRange(row, column, 1, 1), () =>
                    {
                        cell.Value = combo.EditorValue == EditorValue.ItemData && combo.ItemData != null ? combo.ItemData[list.SelectedIndex] : list.SelectedItem;
                        Change?.Invoke(this, new ChangeEventArgs(sheet, row, column));
                        ComboSelChange?.Invoke(this, new EditorNotifyEventArgs(sheet, list, row, column));
                    });
                    combo.OnEditingStopped();
                }
                list.SelectionChangeCommitted += (s, e) => Commit();
                list.KeyDown += (s, e) =>
                {
                    if (e.KeyCode == Keys.Enter) { Commit(typedText ?? list.Text); e.SuppressKeyPress = true; }
                    else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) typedText = null;
                    else if (e.KeyCode == Keys.Escape) { CancelEdit(); e.SuppressKeyPress = true; }
                };
                editor = list;
                Controls.Add(list);
                list.Focus();
                list.DroppedDown = true;
                if (combo == null) { list.Text = typedText; list.SelectAll(); }   // set once open, as opening completes it to the first item it begins; typing replaces it
                return;
            }
            var box = new TextBox
            {
                Bounds = CellBounds(sheet, row, column),
                Text = start ?? cell.EditText,
                BorderStyle = BorderStyle.None
            };
            box.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) { EndEdit(); OnKeyDown(e); e.SuppressKeyPress = true; }
                else if (e.KeyCode == Keys.Escape) { CancelEdit(); e.SuppressKeyPress = true; }
            };
            (sheet.GetStyle(row, column).CellType as GeneralCellType)?.ApplyAutoComplete(box, sheet, column);
            box.TextChanged += (s, e) => EditChange?.Invoke(this, new EditorNotifyEventArgs(sheet, box, row, column));
            editor = box;
            Controls.Add(box);
            box.Focus();
            box.SelectionStart = box.Text.Length;
            if (start != null) EditChange?.Invoke(this, new EditorNotifyEventArgs(sheet, box, row, column));   // the typed key that began the edit
        }

        /// <summary>What a cell offers in a drop-down: a combo box cell's items, or the known list of its List rule (blanks left out); else null.</summary>
        private static string[] DropDownItems(SheetView sheet, int row, int column)
            => (sheet.GetStyle(row, column).CellType as ComboBoxCellType)?.Items ?? (sheet.Validations.At(row, column) is ValidationRule rule && rule.Type == GrapeCity.Spreadsheet.DataValidationType.List
                ? rule.Items(sheet, row, column)?.Where(i => i != "").ToArray() : null);

        /// <summary>Whether a cell refuses edits: a locked one on a protected sheet, which a sheet is until the code sets Protect false.</summary>
        internal static bool Protected(SheetView sheet, int row, int column) => sheet.Protect && sheet.GetStyle(row, column).Locked;

        internal void CancelEdit()
        {
            if (editor == null) return;
            var box = editor;
            editor = null;
            Controls.Remove(box);
            box.Dispose();
            Focus();
        }

        internal void EndEdit()
        {
            if (editor == null) return;
            string text = editor.Text;
            CancelEdit();
            var sheet = ActiveSheet;
            if (text != sheet.ActiveCell.EditText)   // an edit that changes nothing writes nothing
                SetCellText(sheet, sheet.ActiveRowIndex, sheet.ActiveColumnIndex, text);
        }

        /// <summary>Puts typed text into a cell (a formula where AllowUserFormulas, or formulas as the formula bar gives, allows it; null empties it) and raises Change.</summary>
        internal void SetCellText(SheetView sheet, int row, int column, string text, bool formulas = false)
            => sheet.ByUser(new CellRange(row, column, 1, 1), () => Type(sheet, row, column, text, formulas || AllowUserFormulas));

        private void Type(SheetView sheet, int row, int column, string text, bool formulas)
        {
            var cell = sheet.Cells[row, column];
            object oldValue = cell.Value;
            string oldFormula = cell.Formula;
            if (text == null)
                cell.Value = null;
            else if (formulas && text.StartsWith("=") && text.Length > 1)
                cell.Formula = text.Substring(1);
            else if (sheet.GetStyle(row, column).CellType is var type && (type is NumberCellType || type is DateTimeCellType || type is GcNumberCellType || type is GcDateTimeCellType))
            {
                // A number, currency or date cell (an input number or date cell too) takes its kind of value or nothing (a percent cell also n% as n hundredths); other text leaves its value as it was.
                bool percent = type is PercentCellType && text.TrimEnd().EndsWith("%"), dates = sheet.ShowsDate(row, column);
                if (dates && DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out var date)) cell.Value = date;
                else if (!dates && double.TryParse(percent ? text.TrimEnd().TrimEnd('%') : text, NumberStyles.Any, CultureInfo.CurrentCulture, out var number)) cell.Value = percent ? number / 100 : number;
                else if (text.Trim() == "") cell.Value = null;
                else { Invalidate(); return; }
            }
            else if (type is TextCellType)
                cell.Value = text;   // a text cell keeps digits as typed
            else if ((oldValue is DateTime || sheet.ShowsDate(row, column)) && !double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out _) && DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out var date))
                cell.Value = date;   // a cell that shows a date (one it holds, or a number through its number format) reads a typed date; a typed number stays a number
            else
                cell.Text = text;
            if (!Accept(sheet, row, column, oldValue, oldFormula)) { Invalidate(); return; }
            Change?.Invoke(this, new ChangeEventArgs(sheet, row, column));
            Invalidate();
        }

        #endregion
    }

    public partial class SheetViewCollection : List<SheetView>
    {
        private readonly FpSpread owner;
        internal SheetViewCollection(FpSpread owner) { this.owner = owner; }

        public new void Add(SheetView sheet)
        {
            sheet.FpSpread = owner;
            base.Add(sheet);
            owner.Invalidate();
        }

        public SheetView this[string name] => Find(s => s.SheetName == name);

        /// <summary>A sheet put in a place of the collection belongs to this control.</summary>
        public new SheetView this[int index]
        {
            get => base[index];
            set { value.FpSpread = owner; base[index] = value; owner.Invalidate(); }
        }
        public SheetView Find(string name) => this[name];

        public new void AddRange(IEnumerable<SheetView> sheets)
        {
            foreach (var s in sheets) Add(s);
        }

        public void Move(int from, int to)
        {
            var sheet = this[from];
            RemoveAt(from);
            Insert(to, sheet);
            owner.Invalidate();
        }

        public int Count { get => base.Count; set { while (base.Count < value) Add(new SheetView("Sheet" + (base.Count + 1))); while (base.Count > value) RemoveAt(base.Count - 1); Removed(); } }

        public new void Clear() { base.Clear(); Removed(); }
        public new bool Remove(SheetView sheet) { bool removed = base.Remove(sheet); Removed(); return removed; }

        /// <summary>After sheets are removed, the active sheet index stays in range: the last sheet where it was past it.</summary>
        private void Removed()
        {
            owner.ActiveSheetIndex = Math.Max(0, Math.Min(owner.ActiveSheetIndex, base.Count - 1));
            owner.Invalidate();
        }
    }

    public class FpScrollBar
    {
        public string Name { get; set; }
        public FpScrollBarButtonCollection Buttons { get; set; }
        public FlatScrollBarRenderer Renderer { get; set; }
    }

    public class FpScrollBarButtonCollection
    {
        public FpScrollBarButtonCollection(string buttons) { Names = buttons.Split(','); }
        internal string[] Names { get; }
    }

    public class FlatScrollBarRenderer
    {
        public Color ArrowColor { get; set; }
        public Color BackColor { get; set; }
        public Color BorderActiveColor { get; set; }
        public Color TrackBarBackColor { get; set; }
    }
}
