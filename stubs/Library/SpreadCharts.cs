// Stand-in for the spreadsheet control library (not to be had here): a chart placed on a sheet with a Y plot
// area of line series; held as set and not drawn.
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using FarPoint.Win.Spread.DrawingSpace;

namespace FarPoint.Win.Chart
{
    public enum MarkerShape { FilledCircle }

    public class BuiltinMarker
    {
        public BuiltinMarker(MarkerShape shape, float size) { Shape = shape; Size = size; }
        public MarkerShape Shape { get; }
        public float Size { get; }
    }

    public class SolidFill
    {
        public SolidFill(Color color) { Color = color; }
        public Color Color { get; }
    }

    public class SolidLine
    {
        public SolidLine(Color color, float width) { Color = color; Width = width; }
        public Color Color { get; }
        public float Width { get; }
    }

    public partial class LineSeries
    {
        public BuiltinMarker PointMarker { get; set; }
        public SolidFill PointFill { get; set; }
        public bool SmoothedLine { get; set; }
        public SolidLine LineBorder { get; set; }
    }

    public class Axis
    {
        public bool MajorGridVisible { get; set; } = true;
        public bool MajorTickVisible { get; set; } = true;
        public bool LabelVisible { get; set; } = true;
        public bool AutoMajorUnit { get; set; } = true;
        public bool AutoMinimum { get; set; } = true;
        public double Minimum { get; set; }
        public double MajorUnit { get; set; }
    }

    public class YPlotArea : PlotArea
    {
        public List<Axis> YAxes { get; } = new List<Axis> { new Axis() };
        public Axis XAxis { get; } = new Axis();
    }
}

namespace FarPoint.Win.Spread.Chart
{
    /// <summary>A chart shape with its place and size on the sheet.</summary>
    public class SpreadChart : ChartShape
    {
        public Moving CanMove { get; set; }
        public Sizing CanSize { get; set; }
        public Size Size { get; set; }
        public Point Location { get; set; }
        public event CancelEventHandler ActionDoing;
    }
}
