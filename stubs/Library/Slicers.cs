// Stand-in for the spreadsheet control library (not to be had here): slicers. A slicer cache holds the items of one
// field of a table (its distinct texts) and the items chosen; the table's rows whose text is not chosen are hidden.
// The grid draws each slicer as a box of item buttons over the cells; a click chooses an item (Ctrl+click adds or
// removes one, the caption's x chooses all) and selects the slicer, which the UIManager tells of.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using GrapeCity.Spreadsheet.Drawing;
using GrapeCity.Spreadsheet.Slicers;

namespace GrapeCity.Spreadsheet
{
    public enum ShapeChangeType { Select }

    public class ShapeEventArgs : EventArgs
    {
        internal ShapeEventArgs(ShapeChangeType type, IShape shape, IShape[] shapes) { Type = type; Shape = shape; Shapes = shapes; }
        public ShapeChangeType Type { get; }
        /// <summary>The shape clicked, or null when the click fell on the cells.</summary>
        public IShape Shape { get; }
        /// <summary>The shapes whose selection changed.</summary>
        public IShape[] Shapes { get; }
    }

    /// <summary>Tells of what the user does to shapes.</summary>
    public class UIManager
    {
        public event EventHandler<ShapeEventArgs> ShapeChanged;
        internal void RaiseShapeChanged(ShapeEventArgs e) => ShapeChanged?.Invoke(this, e);
    }

    public partial class Workbook
    {
        internal readonly List<SlicerCache> slicerCaches = new List<SlicerCache>();
        private readonly Dictionary<BuiltInSlicerStyles, ITableStyle> slicerStyles = new Dictionary<BuiltInSlicerStyles, ITableStyle>();

        public UIManager UIManager { get; } = new UIManager();
        public ISlicerCaches SlicerCaches => new SlicerCaches(this);
        public ITableStyles TableStyles => new TableStyles(slicerStyles);
    }

    internal partial class Worksheet
    {
        public ISlicers Slicers => new SlicerList(Sheet.slicers, null);
    }

    public enum BuiltInSlicerStyles
    {
        SlicerStyleLight1, SlicerStyleLight2, SlicerStyleLight3, SlicerStyleLight4, SlicerStyleLight5, SlicerStyleLight6,
        SlicerStyleOther1, SlicerStyleOther2,
        SlicerStyleDark1, SlicerStyleDark2, SlicerStyleDark3, SlicerStyleDark4, SlicerStyleDark5, SlicerStyleDark6
    }

    public interface ITableStyle
    {
        string Name { get; }
        bool BuiltIn { get; }
    }

    public interface ITableStyles
    {
        ITableStyle this[BuiltInSlicerStyles style] { get; }
    }

    internal class TableStyle : ITableStyle
    {
        internal TableStyle(BuiltInSlicerStyles style) { Style = style; }
        internal BuiltInSlicerStyles Style { get; }
        public string Name => Style.ToString();
        public bool BuiltIn => true;
    }

    internal class TableStyles : ITableStyles
    {
        private readonly Dictionary<BuiltInSlicerStyles, ITableStyle> styles;
        internal TableStyles(Dictionary<BuiltInSlicerStyles, ITableStyle> styles) { this.styles = styles; }
        public ITableStyle this[BuiltInSlicerStyles style] => styles.TryGetValue(style, out var s) ? s : styles[style] = new TableStyle(style);
    }
}

namespace GrapeCity.Spreadsheet.Drawing
{
    public enum ShapeType { Slicer, AutoShape, Picture }

    public interface IShape
    {
        ShapeType Type { get; }
        bool Selected { get; }
        void Select(bool replace);
    }
}

namespace GrapeCity.Spreadsheet.Slicers
{
    using Color = System.Drawing.Color;

    public interface ISlicerCaches
    {
        ISlicerCache Add(ITable source, int field, string name, bool option);
    }

    public interface ISlicerCache
    {
        ISlicers Slicers { get; }
    }

    public interface ISlicers
    {
        int Count { get; }
        ISlicer this[int index] { get; }
        ISlicer Add(IWorksheet destination, string name, string caption, double top, double left, double width, double height);
    }

    public interface ISlicer
    {
        ITableStyle Style { get; set; }
        IShape Shape { get; }
        void Delete();
    }

    internal class SlicerCaches : ISlicerCaches
    {
        private readonly Workbook workbook;
        internal SlicerCaches(Workbook workbook) { this.workbook = workbook; }

        /// <summary>A cache over the table's field (counted from the table's first column); option is held.</summary>
        public ISlicerCache Add(ITable source, int field, string name, bool option)
        {
            var cache = new SlicerCache(workbook.slicerCaches, (TableView)source, field, name);
            workbook.slicerCaches.Add(cache);
            return cache;
        }
    }

    internal class SlicerCache : ISlicerCache
    {
        private readonly List<SlicerCache> all;
        internal readonly List<Slicer> slicers = new List<Slicer>();

        internal SlicerCache(List<SlicerCache> all, TableView table, int field, string name)
        {
            this.all = all; Table = table; Field = field; Name = name;
        }

        internal TableView Table { get; }
        internal int Field { get; }
        internal string Name { get; }
        /// <summary>The items chosen; null while all are.</summary>
        internal HashSet<string> Chosen { get; private set; }
        public ISlicers Slicers => new SlicerList(slicers, this);

        private SheetView Sheet => Table.sheet;
        private IEnumerable<int> DataRows => Enumerable.Range(Table.Range.Row + 1, Table.Range.RowCount - 1);
        private string Text(int row) => Sheet.Cells[row, Table.Range.Column + Field].Text is var t && t != "" ? t : "(blank)";

        /// <summary>The field's number in a row, or null where it holds no number.</summary>
        private double? Number(int row) => Sheet.Cells[row, Table.Range.Column + Field].Number is IConvertible v ? Convert.ToDouble(v) : (double?)null;

        /// <summary>The distinct texts of the field in the table's rows below its header: numbers by value first, then texts sorted.</summary>
        internal List<string> Items => DataRows.GroupBy(Text).OrderBy(g => Number(g.First()) == null).ThenBy(g => Number(g.First())).ThenBy(g => g.Key, StringComparer.CurrentCulture).Select(g => g.Key).ToList();

        internal bool IsChosen(string item) => Chosen == null || Chosen.Contains(item);

        /// <summary>Chooses only the item, adds or removes it (toggle), or chooses all (item null); then filters the table.</summary>
        internal void Choose(string item, bool toggle)
        {
            if (item == null) Chosen = null;
            else if (!toggle) Chosen = new HashSet<string> { item };
            else
            {
                var chosen = Chosen ?? new HashSet<string>(Items);
                if (!chosen.Remove(item)) chosen.Add(item);
                Chosen = chosen.Count == Items.Count ? null : chosen;
            }
            Filter();
        }

        /// <summary>Shows the table's rows that every cache over the table lets through; hides the others.</summary>
        internal void Filter()
        {
            var caches = all.Where(c => c.Table == Table).ToList();
            foreach (var row in DataRows)
                Sheet.Rows[row].Visible = caches.All(c => c.IsChosen(c.Text(row)));
            Sheet.FpSpread?.Invalidate();
        }

        internal void Remove(Slicer slicer)
        {
            slicers.Remove(slicer);
            if (slicers.Count > 0) return;
            all.Remove(this);
            Chosen = null;
            Filter();
        }
    }

    /// <summary>The slicers of a cache (which adds them) or of a sheet.</summary>
    internal class SlicerList : ISlicers
    {
        private readonly List<Slicer> list;
        private readonly SlicerCache cache;
        internal SlicerList(List<Slicer> list, SlicerCache cache) { this.list = list; this.cache = cache; }

        public int Count => list.Count;
        public ISlicer this[int index] => list[index];

        public ISlicer Add(IWorksheet destination, string name, string caption, double top, double left, double width, double height)
        {
            if (cache == null) throw new NotSupportedException("A slicer is added through its slicer cache.");
            var sheet = ((Worksheet)destination).Sheet;
            var slicer = new Slicer(cache, sheet, name, caption, new RectangleF((float)left, (float)top, (float)width, (float)height));
            list.Add(slicer);
            sheet.slicers.Add(slicer);
            sheet.FpSpread?.Invalidate();
            return slicer;
        }
    }

    internal class Slicer : ISlicer, IShape
    {
        internal const int CaptionHeight = 26, ItemHeight = 20, Gap = 3, Margin = 6;
        private ITableStyle style;

        internal Slicer(SlicerCache cache, SheetView sheet, string name, string caption, RectangleF bounds)
        {
            Cache = cache; Sheet = sheet; Name = name; Caption = caption; Bounds = bounds;
            style = new TableStyle(BuiltInSlicerStyles.SlicerStyleLight1);
        }

        internal SlicerCache Cache { get; }
        internal SheetView Sheet { get; }
        internal string Name { get; }
        internal string Caption { get; set; }
        /// <summary>Left, top, width and height in pixels from the sheet's first cell.</summary>
        internal RectangleF Bounds { get; }
        public ITableStyle Style { get => style; set { style = value; Sheet.FpSpread?.Invalidate(); } }
        public IShape Shape => this;
        public ShapeType Type => ShapeType.Slicer;
        public bool Selected { get; internal set; }

        /// <summary>Selects the slicer (replace: and no other shape of the sheet) and tells the UIManager.</summary>
        public void Select(bool replace)
        {
            var changed = replace ? Sheet.slicers.Where(s => s != this && s.Selected).ToList() : new List<Slicer>();
            changed.ForEach(s => s.Selected = false);
            if (!Selected) { Selected = true; changed.Add(this); }
            Sheet.FpSpread?.Invalidate();
            ((Workbook)Sheet.FpSpread?.AsWorkbook())?.UIManager.RaiseShapeChanged(new ShapeEventArgs(ShapeChangeType.Select, this, changed.ToArray()));
        }

        public void Delete()
        {
            Sheet.slicers.Remove(this);
            Cache.Remove(this);
            Sheet.FpSpread?.Invalidate();
        }

        internal Rectangle ItemBounds(Rectangle box, int index)
            => new Rectangle(box.X + Margin, box.Y + CaptionHeight + index * (ItemHeight + Gap), box.Width - 2 * Margin, ItemHeight);

        internal Rectangle ClearBounds(Rectangle box) => new Rectangle(box.Right - 22, box.Y + 5, 16, 16);

        /// <summary>The style's colour: Light and Dark styles by number, Other ones grey.</summary>
        internal (Color Accent, bool Dark) Colors()
        {
            var name = Style?.Name ?? "";
            int n = name.Length > 0 && char.IsDigit(name[name.Length - 1]) ? name[name.Length - 1] - '0' : 1;
            var accents = new[] { Color.Gray, Color.FromArgb(68, 114, 196), Color.FromArgb(237, 125, 49), Color.FromArgb(165, 165, 165),
                Color.FromArgb(255, 192, 0), Color.FromArgb(91, 155, 213), Color.FromArgb(112, 173, 71) };
            return (name.Contains("Other") ? accents[n == 1 ? 3 : 0] : accents[n % accents.Length], name.Contains("Dark"));
        }
    }
}

namespace FarPoint.Win.Spread
{
    public partial class SheetView
    {
        internal readonly List<Slicer> slicers = new List<Slicer>();
    }

    public partial class FpSpread
    {
        /// <summary>A slicer's box on the control, from its bounds and the scrolled-off rows and columns.</summary>
        private Rectangle SlicerBox(SheetView sheet, Slicer slicer)
        {
            float x = (sheet.RowHeader.Visible ? sheet.RowHeader.Size : 0) + slicer.Bounds.X;
            float y = (sheet.ColumnHeader.Visible ? sheet.ColumnHeader.Size : 0) + slicer.Bounds.Y;
            for (int c = 0; c < leftColumn; c++) if (ColumnVisible(sheet, c)) x -= sheet.GetColumnWidth(c);
            for (int r = 0; r < topRow; r++) if (RowVisible(sheet, r)) y -= sheet.GetRowHeight(r);
            return new Rectangle((int)x, (int)y, (int)slicer.Bounds.Width, (int)slicer.Bounds.Height);
        }

        private void PaintSlicers(Graphics g, SheetView sheet)
        {
            foreach (var slicer in sheet.slicers)
            {
                var box = SlicerBox(sheet, slicer);
                var (accent, dark) = slicer.Colors();
                var pale = Color.FromArgb(accent.R + (255 - accent.R) * 3 / 4, accent.G + (255 - accent.G) * 3 / 4, accent.B + (255 - accent.B) * 3 / 4);
                g.FillRectangle(dark ? Brushes.DimGray : Brushes.White, box);
                using (var pen = new Pen(accent)) g.DrawRectangle(pen, box.X, box.Y, box.Width - 1, box.Height - 1);
                var caption = new Rectangle(box.X + Slicer.Margin, box.Y, box.Width - 2 * Slicer.Margin - 22, Slicer.CaptionHeight);
                DrawText(g, caption, new Appearance { Font = Font, ForeColor = dark ? Color.White : Color.Black, VerticalAlignment = CellVerticalAlignment.Center }, slicer.Caption, false);
                if (slicer.Cache.Chosen != null)
                {
                    var clear = slicer.ClearBounds(box);
                    g.DrawRectangle(Pens.Gray, clear);
                    using (var pen = new Pen(Color.Firebrick, 2)) { g.DrawLine(pen, clear.Left + 4, clear.Top + 4, clear.Right - 4, clear.Bottom - 4); g.DrawLine(pen, clear.Right - 4, clear.Top + 4, clear.Left + 4, clear.Bottom - 4); }
                }
                var state = g.Save();
                g.SetClip(Rectangle.Inflate(box, -1, -1), CombineMode.Intersect);
                var items = slicer.Cache.Items;
                for (int i = 0; i < items.Count; i++)
                {
                    var r = slicer.ItemBounds(box, i);
                    bool chosen = slicer.Cache.IsChosen(items[i]);
                    using (var fill = new SolidBrush(chosen ? (dark ? accent : pale) : Color.WhiteSmoke)) g.FillRectangle(fill, r);
                    using (var pen = new Pen(chosen ? accent : Color.Silver)) g.DrawRectangle(pen, r);
                    DrawText(g, r, new Appearance { Font = Font, ForeColor = chosen ? (dark ? Color.White : Color.Black) : Color.Gray, HorizontalAlignment = CellHorizontalAlignment.Center, VerticalAlignment = CellVerticalAlignment.Center }, items[i], false);
                }
                g.Restore(state);
                if (slicer.Selected)
                    using (var pen = new Pen(Color.DimGray) { DashStyle = DashStyle.Dash })
                    {
                        g.DrawRectangle(pen, box.X - 3, box.Y - 3, box.Width + 5, box.Height + 5);
                        foreach (var p in new[] { new Point(box.Left - 3, box.Top - 3), new Point(box.Right + 2, box.Top - 3), new Point(box.Left - 3, box.Bottom + 2), new Point(box.Right + 2, box.Bottom + 2) })
                        { g.FillRectangle(Brushes.White, p.X - 3, p.Y - 3, 6, 6); g.DrawRectangle(Pens.DimGray, p.X - 3, p.Y - 3, 6, 6); }
                    }
            }
        }

        /// <summary>
        /// A click on a slicer selects it and chooses the item under the pointer; true when the click was taken.
        /// A click elsewhere unselects the sheet's slicers.
        /// </summary>
        private bool SlicerMouseDown(MouseEventArgs e)
        {
            var sheet = ActiveSheet;
            if (sheet == null) return false;
            var slicer = sheet.slicers.LastOrDefault(s => SlicerBox(sheet, s).Contains(e.Location));
            if (slicer == null)
            {
                var unselected = sheet.slicers.Where(s => s.Selected).ToArray();
                if (unselected.Length == 0) return false;
                foreach (var s in unselected) s.Selected = false;
                Invalidate();
                ((GrapeCity.Spreadsheet.Workbook)AsWorkbook()).UIManager.RaiseShapeChanged(new GrapeCity.Spreadsheet.ShapeEventArgs(GrapeCity.Spreadsheet.ShapeChangeType.Select, null, unselected));
                return false;
            }
            var box = SlicerBox(sheet, slicer);
            var items = slicer.Cache.Items;
            int index = Enumerable.Range(0, items.Count).Where(i => slicer.ItemBounds(box, i).Contains(e.Location)).DefaultIfEmpty(-1).First();
            if (index >= 0) slicer.Cache.Choose(items[index], (ModifierKeys & Keys.Control) != 0);
            else if (slicer.Cache.Chosen != null && slicer.ClearBounds(box).Contains(e.Location)) slicer.Cache.Choose(null, false);
            slicer.Select(true);
            return true;
        }
    }
}
