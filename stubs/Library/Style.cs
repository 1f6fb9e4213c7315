// Stand-in for the spreadsheet control library (not to be had here): styles, held as set.
using System.Drawing;
using FarPoint.Win.Spread.CellType;

namespace FarPoint.Win.Spread
{
    /// <summary>A style: every member left unset falls back to the row, column and sheet default.</summary>
    public partial class StyleInfo
    {
        internal bool? locked;
        internal bool? canFocus;
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public CellHorizontalAlignment HorizontalAlignment { get; set; }
        public CellVerticalAlignment VerticalAlignment { get; set; }
        public FarPoint.Win.IBorder Border { get; set; }
        public ICellType CellType { get; set; }
        public bool Locked { get => locked ?? false; set => locked = value; }
        public bool CanFocus { get => canFocus ?? true; set => canFocus = value; }

        /// <summary>This style's set members, the rest taken from <paramref name="fallback"/>.</summary>
        internal StyleInfo Over(StyleInfo fallback)
        {
            if (fallback == null) return this;
            return new StyleInfo
            {
                BackColor = BackColor.IsEmpty ? fallback.BackColor : BackColor,
                ForeColor = ForeColor.IsEmpty ? fallback.ForeColor : ForeColor,
                Font = Font ?? fallback.Font,
                HorizontalAlignment = HorizontalAlignment == CellHorizontalAlignment.General ? fallback.HorizontalAlignment : HorizontalAlignment,
                VerticalAlignment = VerticalAlignment == CellVerticalAlignment.General ? fallback.VerticalAlignment : VerticalAlignment,
                Border = Border ?? fallback.Border,
                CellType = CellType ?? fallback.CellType,
                locked = locked ?? fallback.locked,
                canFocus = canFocus ?? fallback.canFocus
            };
        }
    }

    /// <summary>What a cell type is handed to paint with.</summary>
    public class Appearance
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public CellHorizontalAlignment HorizontalAlignment { get; set; }
        public CellVerticalAlignment VerticalAlignment { get; set; }
        internal int TextIndent { get; set; }
        /// <summary>The value's text through the cell's number format, where that shapes it.</summary>
        internal string Text { get; set; }
        /// <summary>A number that no number format and no cell type shape: it drops decimals before it turns to # signs.</summary>
        internal bool General { get; set; }
    }
}
