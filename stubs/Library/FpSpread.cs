// Stand-in for the spreadsheet control library (not to be had here): the control draws the active sheet as a
// plain grid (headers, cell text, the cell types' own painting, sheet tabs) and raises the events that a click,
// a key or an edit in that grid means. It renders nothing else and computes nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;

namespace FarPoint.Win.Spread
{
    public partial class FpSpread : Control, ISupportInitialize
    {
        private const int TabHeight = 22;
        private int activeSheetIndex;
        private int topRow, leftColumn;
        private Control editor;

        public FpSpread() : this(LegacyBehaviors.None) { }

        public FpSpread(LegacyBehaviors legacyBehaviors)
        {
            Sheets = new SheetViewCollection(this);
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
        public bool AllowCellOverflow { get; set; }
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
                g.DrawString(text, appearance.Font ?? SystemFonts.DefaultFont, brush, Rectangle.Inflate(r, -2, -1), format);
        }

        /// <summary>The cell at a point of the grid, or (-1, -1); spans answer with their anchor.</summary>
        internal (int Row, int Column) HitTest(Point p)
        {
            var sheet = ActiveSheet;
            if (sheet == null) return (-1, -1);
            int row = -1, column = -1;
            float y = sheet.ColumnHeader.Visible ? sheet.ColumnHeader.Size : 0;
            for (int r = topRow; r < sheet.RowCount && y <= p.Y; r++)
            {
                if (!RowVisible(sheet, r)) continue;
                if (p.Y < y + sheet.GetRowHeight(r)) row = r;
                y += sheet.GetRowHeight(r);
            }
            float x = sheet.RowHeader.Visible ? sheet.RowHeader.Size : 0;
            for (int c = leftColumn; c < sheet.ColumnCount && x <= p.X; c++)
            {
                if (!ColumnVisible(sheet, c)) continue;
                if (p.X < x + sheet.GetColumnWidth(c)) column = c;
                x += sheet.GetColumnWidth(c);
            }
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
            float y = sheet.ColumnHeader.Visible ? sheet.ColumnHeader.Size : 0;
            for (int r = topRow; r < row; r++) if (RowVisible(sheet, r)) y += sheet.GetRowHeight(r);
            float x = sheet.RowHeader.Visible ? sheet.RowHeader.Size : 0;
            for (int c = leftColumn; c < column; c++) if (ColumnVisible(sheet, c)) x += sheet.GetColumnWidth(c);
            float h = 0, w = 0;
            for (int r = row; r < row + rows; r++) if (RowVisible(sheet, r)) h += sheet.GetRowHeight(r);
            for (int c = column; c < column + columns; c++) if (ColumnVisible(sheet, c)) w += sheet.GetColumnWidth(c);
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
            int headerHeight = sheet.ColumnHeader.Visible ? sheet.ColumnHeader.Size : 0;
            int headerWidth = sheet.RowHeader.Visible ? sheet.RowHeader.Size : 0;
            var lastRow = topRow;
            var lastColumn = leftColumn;
            var covered = new HashSet<(int, int)>();
            using (var gridPen = new Pen(sheet.HorizontalGridLine?.Color ?? Color.LightGray))
            {
                float y = headerHeight;
                for (int r = topRow; r < sheet.RowCount && y < gridHeight; r++)
                {
                    if (!RowVisible(sheet, r)) continue;
                    float x = headerWidth;
                    for (int c = leftColumn; c < sheet.ColumnCount && x < Width; c++)
                    {
                        if (!ColumnVisible(sheet, c)) continue;
                        lastColumn = Math.Max(lastColumn, c);
                        if (!covered.Contains((r, c)))
                            PaintCell(g, sheet, r, c, covered, gridPen);
                        x += sheet.GetColumnWidth(c);
                    }
                    lastRow = r;
                    y += sheet.GetRowHeight(r);
                }
            }
            PaintSparklines(g, sheet);
            using (var headerBrush = new SolidBrush(Color.FromArgb(240, 240, 240)))
            using (var headerPen = new Pen(Color.Silver))
            {
                var header = new Appearance { HorizontalAlignment = CellHorizontalAlignment.Center, VerticalAlignment = CellVerticalAlignment.Center, Font = Font };
                if (headerHeight > 0)
                    for (int c = leftColumn; c <= lastColumn; c++)
                    {
                        if (!ColumnVisible(sheet, c)) continue;
                        var b = CellBounds(sheet, 0, c);
                        var rect = new Rectangle(b.X, 0, (int)sheet.GetColumnWidth(c), headerHeight);
                        g.FillRectangle(headerBrush, rect);
                        g.DrawRectangle(headerPen, rect);
                        var label = sheet.columnData.TryGetValue(c, out var d) && d.Label != null ? d.Label : ColumnName(c);
                        if (sheet.ColumnHeader.store.GetStyle(0, c).CellType is BaseCellType type) type.PaintCell(g, rect, header, label, false, false, 1f);
                        else DrawText(g, rect, header, label, false);
                    }
                if (headerWidth > 0)
                    for (int r = topRow; r <= lastRow; r++)
                    {
                        if (!RowVisible(sheet, r)) continue;
                        var b = CellBounds(sheet, r, 0);
                        var rect = new Rectangle(0, b.Y, headerWidth, (int)sheet.GetRowHeight(r));
                        g.FillRectangle(headerBrush, rect);
                        g.DrawRectangle(headerPen, rect);
                        DrawText(g, rect, header, sheet.rowData.TryGetValue(r, out var d) && d.Label != null ? d.Label : (r + 1).ToString(), false);
                    }
                if (headerWidth > 0 && headerHeight > 0)
                    g.FillRectangle(headerBrush, 0, 0, headerWidth, headerHeight);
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
            var style = sheet.GetStyle(row, column).Over(table?.Look(row, column, Font));
            using (var brush = new SolidBrush(style.BackColor.IsEmpty ? Color.White : style.BackColor)) g.FillRectangle(brush, rect);
            if (sheet.HorizontalGridLine?.Type != GridLineType.None)
                g.DrawLine(gridPen, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
            if (sheet.VerticalGridLine?.Type != GridLineType.None)
                g.DrawLine(gridPen, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
            PaintBorder(g, rect, style.Border);
            table?.Paint(g, rect, row, column);
            var appearance = new Appearance
            {
                BackColor = style.BackColor, ForeColor = style.ForeColor, Font = style.Font ?? Font,
                HorizontalAlignment = style.HorizontalAlignment, VerticalAlignment = style.VerticalAlignment
            };
            var d = sheet.Data(row, column, false);
            object value = d?.Value ?? (d?.Formula != null ? "=" + Localize(d.Formula) : null);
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
                    PaintBorder(g, next, nextStyle.Border);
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

        private static void PaintBorder(Graphics g, Rectangle r, FarPoint.Win.IBorder border)
        {
            void Side(Color color, int width, int x1, int y1, int x2, int y2)
            {
                using (var pen = new Pen(color, Math.Max(1, width))) g.DrawLine(pen, x1, y1, x2, y2);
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
                if (complex.Left != null) Side(complex.Left.Color, complex.Left.Width, r.Left, r.Top, r.Left, r.Bottom - 1);
                if (complex.Top != null) Side(complex.Top.Color, complex.Top.Width, r.Left, r.Top, r.Right - 1, r.Top);
                if (complex.Right != null) Side(complex.Right.Color, complex.Right.Width, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
                if (complex.Bottom != null) Side(complex.Bottom.Color, complex.Bottom.Width, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
            }
        }

        private void PaintTabs(Graphics g, int top)
        {
            float x = 2;
            for (int i = 0; i < Sheets.Count; i++)
            {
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
                    x += g.MeasureString(Sheets[i].SheetName ?? "", Font).Width + 18;
                    if (p.X < x) return i;
                }
            }
            return -1;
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
            var (row, column) = HitTest(e.Location);
            if (row < 0) return;
            var click = new CellClickEventArgs(ActiveSheet, row, column, e.X, e.Y, e.Button, false, false);
            CellClick?.Invoke(this, click);
            if (click.Cancel) return;
            MoveTo(row, column);
            if (ActiveSheet.GetStyle(row, column).CellType is ComboBoxCellType) BeginEdit(null);
            ButtonCellClicked(ActiveSheet, row, column);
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
            switch (e.KeyCode)
            {
                case Keys.Up: row--; break;
                case Keys.Down: case Keys.Enter: row++; break;
                case Keys.Left: column--; break;
                case Keys.Right: case Keys.Tab: column++; break;
                case Keys.F2: BeginEdit(null); return;
                case Keys.Delete: SetCellText(sheet, row, column, ""); return;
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

        /// <summary>Makes a cell active, raising LeaveCell first; a handler may cancel the move.</summary>
        private void MoveTo(int row, int column)
        {
            var sheet = ActiveSheet;
            if (row == sheet.ActiveRowIndex && column == sheet.ActiveColumnIndex) { CellEntered(sheet, row, column); Invalidate(); return; }
            var leave = new LeaveCellEventArgs(sheet, sheet.ActiveRowIndex, sheet.ActiveColumnIndex, row, column);
            LeaveCell?.Invoke(this, leave);
            if (leave.Cancel) return;
            sheet.ActiveRowIndex = row;
            sheet.ActiveColumnIndex = column;
            CellEntered(sheet, row, column);
            Invalidate();
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(sheet, sheet.GetSelection(0)));
        }

        private void BeginEdit(string start)
        {
            var sheet = ActiveSheet;
            if (sheet == null || editor != null || sheet.GetStyle(sheet.ActiveRowIndex, sheet.ActiveColumnIndex).Locked && Protected(sheet)) return;
            int row = sheet.ActiveRowIndex, column = sheet.ActiveColumnIndex;
            var cell = sheet.Cells[row, column];
            if (sheet.GetStyle(row, column).CellType is ComboBoxCellType combo)
            {
                var list = new ComboBox { DropDownStyle = combo.Editable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList, Bounds = CellBounds(sheet, row, column) };
                list.Items.AddRange(combo.Items);
                list.SelectedItem = Convert.ToString(cell.Value);
                list.SelectionChangeCommitted += (s, e) =>
                {
                    CancelEdit();
                    cell.Value = list.SelectedItem;
                    Change?.Invoke(this, new ChangeEventArgs(sheet, row, column));
                    combo.OnEditingStopped();
                };
                list.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) { CancelEdit(); e.SuppressKeyPress = true; } };
                editor = list;
                Controls.Add(list);
                list.Focus();
                list.DroppedDown = true;
                return;
            }
            var box = new TextBox
            {
                Bounds = CellBounds(sheet, row, column),
                Text = start ?? (cell.Formula != "" ? "=" + cell.Formula : cell.Text),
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
        }

        /// <summary>Whether locked cells refuse edits: only on a sheet the code protects.</summary>
        internal static bool Protected(SheetView sheet) => sheet.Protect;

        private void CancelEdit()
        {
            if (editor == null) return;
            var box = editor;
            editor = null;
            Controls.Remove(box);
            box.Dispose();
            Focus();
        }

        private void EndEdit()
        {
            if (editor == null) return;
            string text = editor.Text;
            CancelEdit();
            var sheet = ActiveSheet;
            SetCellText(sheet, sheet.ActiveRowIndex, sheet.ActiveColumnIndex, text);
        }

        /// <summary>Puts typed text into a cell (a formula where allowed) and raises Change.</summary>
        private void SetCellText(SheetView sheet, int row, int column, string text)
        {
            var cell = sheet.Cells[row, column];
            object oldValue = cell.Value;
            string oldFormula = cell.Formula;
            if (AllowUserFormulas && text.StartsWith("=") && text.Length > 1)
                cell.Formula = text.Substring(1);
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

        public new void AddRange(IEnumerable<SheetView> sheets)
        {
            foreach (var s in sheets) Add(s);
        }

        public int Count { get => base.Count; set { while (base.Count < value) Add(new SheetView("Sheet" + (base.Count + 1))); while (base.Count > value) RemoveAt(base.Count - 1); } }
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
