// Stand-in for the spreadsheet control library (not to be had here): borders and grid lines, held as set.
using System.Drawing;

namespace FarPoint.Win
{
    public interface IBorder { }

    public class LineBorder : IBorder
    {
        public LineBorder(Color color) : this(color, 1) { }
        public LineBorder(Color color, int thickness) : this(color, thickness, true, true, true, true) { }
        public LineBorder(Color color, int thickness, bool left, bool top, bool right, bool bottom)
        {
            Color = color; Thickness = thickness; Left = left; Top = top; Right = right; Bottom = bottom;
        }
        public Color Color { get; set; }
        public int Thickness { get; set; }
        public bool Left { get; set; }
        public bool Top { get; set; }
        public bool Right { get; set; }
        public bool Bottom { get; set; }
    }

    public class ComplexBorderSide
    {
        public ComplexBorderSide(Color color, int width) { Color = color; Width = width; }
        public Color Color { get; set; }
        public int Width { get; set; }
    }

    public class ComplexBorder : IBorder
    {
        public ComplexBorder(ComplexBorderSide left, ComplexBorderSide top, ComplexBorderSide right, ComplexBorderSide bottom)
        {
            Left = left; Top = top; Right = right; Bottom = bottom;
        }
        public ComplexBorderSide Left { get; set; }
        public ComplexBorderSide Top { get; set; }
        public ComplexBorderSide Right { get; set; }
        public ComplexBorderSide Bottom { get; set; }
    }
}

namespace FarPoint.Win.Spread
{
    public class GridLine
    {
        public GridLine(GridLineType type) : this(type, System.Drawing.Color.LightGray) { }
        public GridLine(GridLineType type, Color color) { Type = type; Color = color; }
        public GridLineType Type { get; }
        public Color Color { get; }
    }
}
