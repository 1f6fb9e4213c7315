// Stand-in for the spreadsheet control library (not to be had here): text and option cell types, painted plainly;
// a click on a check box or an option sets the cell's value (see FpSpread.ClickButton).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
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
    public enum TextOrientation { TextHorizontal, TextRotateCustom }

    public class TextCellType : BaseCellType
    {
        public TextOrientation TextOrientation { get; set; }
        public int TextRotationAngle { get; set; }
        public FarPoint.Win.Picture BackgroundImage { get; set; }
        public HotkeyPrefix HotkeyPrefix { get; set; }

        public override void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
        {
            var image = BackgroundImage?.Image;
            if (image != null)
                g.DrawImage(image, r.X, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
            if (TextOrientation != TextOrientation.TextRotateCustom || TextRotationAngle == 0)
            {
                base.PaintCell(g, r, appearance, FormatText(value).Replace("&", ""), isSelected, isLocked, zoomFactor);
                return;
            }
            var state = g.Save();
            g.TranslateTransform(r.X + 2, r.Bottom - 2);
            g.RotateTransform(-TextRotationAngle);
            using (var brush = new SolidBrush(appearance.ForeColor.IsEmpty ? Color.Black : appearance.ForeColor))
                g.DrawString(FormatText(value), appearance.Font ?? SystemFonts.DefaultFont, brush, 0, -(appearance.Font ?? SystemFonts.DefaultFont).Height);
            g.Restore(state);
        }
    }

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
