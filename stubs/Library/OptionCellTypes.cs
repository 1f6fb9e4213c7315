// Stand-in for the spreadsheet control library (not to be had here): the option cell type, painted plainly (a click
// on an option, or on a check box, sets the cell's value: see FpSpread.ClickButton), and a cell's background picture.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using FarPoint.Win.Spread;

namespace FarPoint.Win
{
    public enum RadioOrientation { Horizontal, Vertical }
    public enum HorizontalAlignment { Left, Center, Right }
    public enum VerticalAlignment { Top, Center, Bottom }

    /// <summary>A picture a cell type draws behind its text.</summary>
    public class Picture
    {
        public Picture(Image image) { Image = image; }
        public Image Image { get; }
        public HorizontalAlignment AlignHorz { get; set; }
        public VerticalAlignment AlignVert { get; set; }
    }
}

namespace FarPoint.Win.Spread.CellType
{
    /// <summary>A list of options; the cell's value is the index of the chosen one.</summary>
    public class MultiOptionCellType : BaseCellType
    {
        public string[] Items { get; set; } = new string[0];
        public FarPoint.Win.RadioOrientation Orientation { get; set; }

        /// <summary>The rectangle of option i within the cell.</summary>
        internal Rectangle ItemBounds(Rectangle r, int i)
            => Orientation == FarPoint.Win.RadioOrientation.Vertical
                ? new Rectangle(r.X, r.Y + i * r.Height / Items.Length, r.Width, r.Height / Items.Length)
                : new Rectangle(r.X + i * r.Width / Items.Length, r.Y, r.Width / Items.Length, r.Height);

        public override void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
        {
            int chosen = value is IConvertible ? Convert.ToInt32(value) : -1;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            for (int i = 0; i < Items.Length; i++)
            {
                var item = ItemBounds(r, i);
                var dot = new Rectangle(item.X + 3, item.Y + (item.Height - 11) / 2, 11, 11);
                g.DrawEllipse(Pens.Gray, dot);
                if (i == chosen) g.FillEllipse(Brushes.Black, Rectangle.Inflate(dot, -3, -3));
                base.PaintCell(g, new Rectangle(dot.Right + 2, item.Y, item.Width - 16, item.Height), appearance, Items[i], isSelected, isLocked, zoomFactor);
            }
            g.SmoothingMode = SmoothingMode.Default;
        }
    }
}
