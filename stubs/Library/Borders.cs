// Stand-in for the spreadsheet control library (not to be had here): borders and grid lines, held as set.
using System.Drawing;

namespace FarPoint.Win
{
    public interface IBorder { }

    /// <summary>What a border editor hands on when its changes are applied.</summary>
    public class ApplyBorderEventArgs : System.EventArgs
    {
        public ApplyBorderEventArgs(IBorder border) { Border = border; }
        public IBorder Border { get; }
    }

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

    public enum ComplexBorderSideStyle
    {
        None, NormalThin, NormalMedium, NormalThick, Hair, Dotted, Dashed, DashDot, DashDotDot, Double, DoubleLine,
        MediumDashDotDot, SlantedDashDot
    }

    public class ComplexBorderSide
    {
        /// <summary>A side that draws nothing.</summary>
        public static readonly ComplexBorderSide Empty = new ComplexBorderSide(ComplexBorderSideStyle.None, Color.Empty);

        public ComplexBorderSide(Color color, int width) { Color = color; Width = width; }
        public ComplexBorderSide(Color color) : this(ComplexBorderSideStyle.NormalThin, color) { }
        public ComplexBorderSide(ComplexBorderSideStyle style, Color color)
            : this(color, style == ComplexBorderSideStyle.None ? 0 : style == ComplexBorderSideStyle.NormalMedium ? 2 : style == ComplexBorderSideStyle.NormalThick ? 3 : 1)
        {
            Style = style;
        }
        public ComplexBorderSideStyle Style { get; set; } = ComplexBorderSideStyle.NormalThin;
        public Color Color { get; set; }
        public int Width { get; set; }

        /// <summary>The pen dash that draws a side of this style.</summary>
        internal static System.Drawing.Drawing2D.DashStyle Dash(ComplexBorderSideStyle style)
            => style == ComplexBorderSideStyle.Dotted || style == ComplexBorderSideStyle.Hair ? System.Drawing.Drawing2D.DashStyle.Dot
                : style == ComplexBorderSideStyle.Dashed ? System.Drawing.Drawing2D.DashStyle.Dash
                : style == ComplexBorderSideStyle.DashDot || style == ComplexBorderSideStyle.SlantedDashDot ? System.Drawing.Drawing2D.DashStyle.DashDot
                : style == ComplexBorderSideStyle.DashDotDot || style == ComplexBorderSideStyle.MediumDashDotDot ? System.Drawing.Drawing2D.DashStyle.DashDotDot
                : System.Drawing.Drawing2D.DashStyle.Solid;
    }

    public class ComplexBorder : IBorder
    {
        public ComplexBorder(ComplexBorderSide side) : this(side, side, side, side) { }
        public ComplexBorder(ComplexBorderSide left, ComplexBorderSide top, ComplexBorderSide right, ComplexBorderSide bottom)
        {
            Left = left; Top = top; Right = right; Bottom = bottom;
        }
        public ComplexBorder(ComplexBorderSide left, ComplexBorderSide top, ComplexBorderSide right, ComplexBorderSide bottom,
            ComplexBorderSide diagonal, bool diagonalUp, bool diagonalDown) : this(left, top, right, bottom)
        {
            Diagonal = diagonal; DiagonalUp = diagonalUp; DiagonalDown = diagonalDown;
        }
        public ComplexBorderSide Diagonal { get; set; }
        public bool DiagonalUp { get; set; }
        public bool DiagonalDown { get; set; }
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
