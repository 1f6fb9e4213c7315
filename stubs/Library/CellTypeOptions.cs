// Stand-in for the spreadsheet control library (not to be had here): cell type options held as set, a cell type
// that draws a picture, and header style settings.
using System.Drawing;

namespace FarPoint.Win
{
    public enum RenderStyle { Normal, ScaleToFit }
}

namespace FarPoint.Win.Spread.CellType
{
    public enum LeadingZero { Yes, No }
    public enum CurrencyPositiveFormat { Symbol }

    public partial class CurrencyCellType
    {
        public CurrencyPositiveFormat PositiveFormat { get; set; }
    }

    public partial class NumberCellType
    {
        public string NullDisplay { get; set; }
        public double MinimumValue { get; set; }
    }

    public partial class PercentCellType
    {
        public bool FixedPoint { get; set; }
        public LeadingZero LeadingZero { get; set; }
    }

    public partial class DateTimeCellType
    {
        public string DateSeparator { get; set; }
    }

    /// <summary>Draws the picture a cell holds, scaled to fit the cell where asked.</summary>
    public class ImageCellType : BaseCellType
    {
        public RenderStyle Style { get; set; }

        public override void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
        {
            if (!(value is Image image)) return;
            if (Style != RenderStyle.ScaleToFit) { g.DrawImage(image, r.Location); return; }
            float scale = System.Math.Min((float)r.Width / image.Width, (float)r.Height / image.Height);
            var size = new SizeF(image.Width * scale, image.Height * scale);
            g.DrawImage(image, r.X + (r.Width - size.Width) / 2, r.Y + (r.Height - size.Height) / 2, size.Width, size.Height);
        }
    }
}

namespace FarPoint.Win.Spread
{
    public partial class StyleInfo
    {
        /// <summary>The name of the style this one is based on.</summary>
        public string Parent { get; set; }
    }

    public partial class Row
    {
        public CellPadding CellPadding => sheet.Line(sheet.rowData, Index).Padding;
    }

    public partial class SheetView
    {
        private SheetHeader filterBar;
        private StyleInfo filterBarHeaderStyle;
        public SheetHeader FilterBar => filterBar ?? (filterBar = new SheetHeader(20) { Visible = false });
        public StyleInfo FilterBarHeaderStyle => filterBarHeaderStyle ?? (filterBarHeaderStyle = new StyleInfo());
        public bool ColumnHeaderVisible { get => ColumnHeader.Visible; set => ColumnHeader.Visible = value; }
        public bool RowHeaderVisible { get => RowHeader.Visible; set => RowHeader.Visible = value; }
    }
}
