// Stand-in for the spreadsheet control library (not to be had here): its dialogs as small forms with the few fields
// their callers' jobs need: the border editor (line style, colour and sides, applied to the selection; it raises
// ApplyChanged), Format Cells (font, colours and number format of the range it is opened on) and Edit Hyperlink (the
// target and text of the active cell's link; Ctrl+K opens it, FpSpread.cs). A click on a link follows it. The cursor is held as set.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using GrapeCity.Spreadsheet;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;

namespace FarPoint.Win.Spread
{
    public enum CursorType { Normal }

    /// <summary>A library dialog: labelled fields one under another, OK (which applies them) and Cancel.</summary>
    public class StandInDialog : Form
    {
        private readonly Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
        private readonly Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        private int top = 12;

        public StandInDialog(string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ok.Click += (s, e) => Apply();
            Controls.AddRange(new Control[] { ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>Puts a field under the last one, with its label before it.</summary>
        protected T Field<T>(string label, T field) where T : Control
        {
            Controls.Add(new Label { Text = label, AutoSize = true, Location = new Point(12, top + 4) });
            field.Location = new Point(110, top);
            field.Width = 170;
            Controls.Add(field);
            top += 30;
            ok.Location = new Point(124, top + 8);
            cancel.Location = new Point(205, top + 8);
            ClientSize = new System.Drawing.Size(292, top + 42);
            return field;
        }

        /// <summary>A list of the named colours, showing the one given; its empty first item (shown for a colour
        /// without a name) leaves a colour as it is.</summary>
        protected static ComboBox ColorBox(Color current)
        {
            var box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            var names = typeof(Color).GetProperties(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public).Select(p => p.Name).ToList();
            box.Items.Add("");
            box.Items.AddRange(names.ToArray());
            box.SelectedItem = current.IsEmpty ? "" : names.FirstOrDefault(n => Color.FromName(n).ToArgb() == current.ToArgb()) ?? "";
            return box;
        }

        /// <summary>Gives the fields to what the dialog was opened on.</summary>
        protected virtual void Apply() { }
    }

    public class FormatCells : StandInDialog
    {
        private readonly IRange range;
        private readonly ComboBox font, foreColor, backColor, numberFormat;
        private readonly NumericUpDown size;
        private readonly CheckBox bold;

        public FormatCells(IRange range) : base("Format Cells")
        {
            this.range = range;
            font = Field("Font", new ComboBox { Text = range.Font.Name });
            font.Items.AddRange(System.Drawing.FontFamily.Families.Select(f => (object)f.Name).ToArray());
            size = Field("Size", new NumericUpDown { Minimum = 1, Maximum = 400, DecimalPlaces = 1, Value = (decimal)range.Font.Size });
            bold = Field("", new CheckBox { Text = "Bold", Checked = range.Font.Bold });
            foreColor = Field("Text colour", ColorBox(range.Font.Color.Value));
            backColor = Field("Fill colour", ColorBox(range.Style.Interior.Color.Value));
            numberFormat = Field("Number format", new ComboBox { Text = range.NumberFormat });
            numberFormat.Items.AddRange(new object[] { "General", "0", "0.00", "#,##0.00", "0%", "yyyy-mm-dd" });
        }

        protected override void Apply()
        {
            var f = range.Font;
            if (font.Text != "") f.Name = font.Text;
            f.Size = (double)size.Value;
            f.Bold = bold.Checked;
            if (foreColor.Text != "") f.Color = GrapeCity.Spreadsheet.Color.Of(Color.FromName(foreColor.Text));
            if (backColor.Text != "") range.Style.Interior.Color = GrapeCity.Spreadsheet.Color.Of(Color.FromName(backColor.Text));
            range.NumberFormat = numberFormat.Text;
        }
    }

    public class HyperlinkForm : StandInDialog
    {
        private readonly Worksheet sheet;
        private readonly TextBox target, text;

        public HyperlinkForm(IWorksheet sheet) : base("Edit Hyperlink")
        {
            this.sheet = (Worksheet)sheet;
            var view = this.sheet.Sheet;
            target = Field("Link to", new TextBox { Text = this.sheet.LinkAt(view.ActiveRowIndex, view.ActiveColumnIndex) ?? "" });
            text = Field("Text to display", new TextBox { Text = view.Cells[view.ActiveRowIndex, view.ActiveColumnIndex].Text });
        }

        /// <summary>The active cell's link becomes the one given (none when empty), showing the text given.</summary>
        protected override void Apply()
        {
            var view = sheet.Sheet;
            int row = view.ActiveRowIndex, column = view.ActiveColumnIndex;
            sheet.hyperlinks.RemoveAll(l => sheet.Anchors(l.Anchor, row, column));
            view.Cells[row, column].Text = text.Text;
            if (target.Text == "") return;
            bool external = FpSpread.External(target.Text);
            sheet.Add(FpSpread.ColumnName(column) + (row + 1), external ? target.Text : "", external ? "" : target.Text, null, text.Text);
        }
    }

    public partial class FpSpread
    {
        public void SetCursor(CursorType type, Cursor cursor) { if (type == CursorType.Normal) Cursor = cursor; }

        /// <summary>Whether a link's target is a web or mail address, rather than a place in the workbook.</summary>
        internal static bool External(string target) => target.Contains("://") || target.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase);

        /// <summary>Follows a cell's link, if it has one: a place in the workbook becomes the active cell and the
        /// selection; a web or mail address is handed to the system, and nothing happens where it has no opener.</summary>
        internal void FollowLink(SheetView sheet, int row, int column)
        {
            var target = Worksheet.Of(sheet).LinkAt(row, column);
            if (target == null) return;
            if (External(target))
            {
                try { System.Diagnostics.Process.Start(target)?.Dispose(); }
                catch (Exception) { }
                return;
            }
            var place = Place(sheet, target.TrimStart('#'));
            if (place == null) return;
            ActiveSheet = place.Sheet;
            MoveTo(place.Row, place.Column);
            place.Sheet.ClearSelection();
            place.Sheet.AddSelection(place.Row, place.Column, place.Row2 - place.Row + 1, place.Column2 - place.Column + 1);
            ScrollIntoView(place.Row, place.Column);
        }

        /// <summary>The cells a place in the workbook names: a defined name's reference, a sheet (its first cell),
        /// a table, or a cell or range reference; null when none has that name.</summary>
        private Reference Place(SheetView sheet, string text)
        {
            if (((GrapeCity.Spreadsheet.Workbook)AsWorkbook()).names.TryGetValue(text, out var refersTo) || (refersTo = sheet.FindCustomName(text)) != null)
                text = refersTo.TrimStart('=');
            foreach (var s in Sheets)
            {
                if (string.Equals(s.SheetName, text.Trim('\''), StringComparison.OrdinalIgnoreCase)) return new Reference { Sheet = s };
                if (s.tables.TryGetValue(text, out var table))
                    return new Reference { Sheet = s, Row = table.Range.Row, Column = table.Range.Column, Row2 = table.Range.Row + table.Range.RowCount - 1, Column2 = table.Range.Column + table.Range.ColumnCount - 1 };
            }
            return Formulas.Resolve(sheet, text);
        }
    }
}

namespace FarPoint.Win.Spread.Design
{
    public class BorderEditor : StandInDialog
    {
        private readonly FpSpread spread;
        private readonly ComboBox lineStyle, color;
        private readonly CheckBox outline, inside;

        public BorderEditor(FpSpread spread) : base("Border Editor")
        {
            this.spread = spread;
            lineStyle = Field("Line style", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            lineStyle.Items.AddRange(Enum.GetValues(typeof(ComplexBorderSideStyle)).Cast<object>().ToArray());
            lineStyle.SelectedItem = ComplexBorderSideStyle.NormalThin;
            color = Field("Colour", ColorBox(Color.Black));
            outline = Field("Sides", new CheckBox { Text = "Outline", Checked = true });
            inside = Field("", new CheckBox { Text = "Inside" });
        }

        public event EventHandler<ApplyBorderEventArgs> ApplyChanged;

        /// <summary>Raises ApplyChanged with the chosen line on every side (no border when no side is ticked); then
        /// each side of each selected cell takes the line where it lies on the selection's outline, or inside it, as
        /// ticked, and none elsewhere.</summary>
        protected override void Apply()
        {
            var side = new ComplexBorderSide((ComplexBorderSideStyle)lineStyle.SelectedItem, Color.FromName(color.Text == "" ? "Black" : color.Text));
            ApplyChanged?.Invoke(this, new ApplyBorderEventArgs(outline.Checked || inside.Checked ? new ComplexBorder(side) : null));
            var sheet = spread.ActiveSheet;
            foreach (var block in sheet.GetSelections())
            {
                int row = Math.Max(0, block.Row), column = Math.Max(0, block.Column);
                int row2 = block.Row < 0 ? sheet.RowCount - 1 : block.Row + block.RowCount - 1, column2 = block.Column < 0 ? sheet.ColumnCount - 1 : block.Column + block.ColumnCount - 1;
                for (int r = row; r <= row2; r++)
                    for (int c = column; c <= column2; c++)
                    {
                        ComplexBorderSide Side(bool edge) => (edge ? outline.Checked : inside.Checked) ? side : null;
                        sheet.Cells[r, c].Border = outline.Checked || inside.Checked
                            ? new ComplexBorder(Side(c == column), Side(r == row), Side(c == column2), Side(r == row2)) : null;
                    }
            }
            spread.Invalidate();
        }
    }
}

namespace GrapeCity.Spreadsheet
{
    internal partial class Worksheet
    {
        /// <summary>Whether a link's anchor is the cell (a shape's link has no cell).</summary>
        internal bool Anchors(object anchor, int row, int column)
            => anchor is string cell && Formulas.Resolve(Sheet, cell) is Reference r && r.Row == row && r.Column == column;

        /// <summary>A cell's link target (its web or mail address, or its place in the workbook), from a link added
        /// on it or its HYPERLINK formula; null when it has none.</summary>
        internal string LinkAt(int row, int column)
        {
            foreach (var l in hyperlinks)
                if (Anchors(l.Anchor, row, column)) return string.IsNullOrEmpty(l.Address) ? l.SubAddress : l.Address;
            var m = Regex.Match(Sheet.Cells[row, column].Formula ?? "", "^HYPERLINK\\(\"([^\"]+)\"", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value : null;
        }
    }
}
