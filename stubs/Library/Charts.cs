// Stand-in for the spreadsheet control library (not to be had here): charts, held as set and not drawn.
using System;
using System.Collections.Generic;
using System.Drawing;
using FarPoint.Win.Chart;
using FarPoint.Win.Spread.Chart;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Chart
{
    public enum ChartViewType { View2D, View3D }

    public class Series
    {
        public List<double> Values { get; } = new List<double>();
    }

    public partial class LineSeries : Series { }
    public class BarSeries : Series { }
    public class AreaSeries : Series { }
    public class PieSeries : Series { }
    public class CandlestickSeries : Series { }
    public class RadarPointSeries : Series { }
    public class RadarLineSeries : Series { }
    public class RadarAreaSeries : Series { }
    public class PolarPointSeries : Series { }
    public class PolarLineSeries : Series { }
    public class PolarAreaSeries : Series { }
    public class HistogramSeries : Series { }
    public class ParetoSeries : Series { }
    public class FunnelSeries : Series { }
    public class BoxWhiskerSeries : Series { }
    public class ClusteredBoxWhiskerSeries : Series { }
    public class SunburstSeries : Series { }
    public class TreemapSeries : Series { }

    public class WaterfallSeries : Series
    {
        private readonly HashSet<int> totals = new HashSet<int>();
        public void SetTotal(int index, bool total)
        {
            if (total) totals.Add(index); else totals.Remove(index);
        }
        public bool GetTotal(int index) => totals.Contains(index);
    }

    public class LabelArea
    {
        public string Text { get; set; }
        public PointF Location { get; set; }
        public float AlignmentX { get; set; }
        public float AlignmentY { get; set; }
    }

    public class PlotArea
    {
        public List<Series> Series { get; } = new List<Series>();
    }

    public class ChartModel
    {
        public List<LabelArea> LabelAreas { get; } = new List<LabelArea>();
        public List<PlotArea> PlotAreas { get; } = new List<PlotArea>();
    }
}

namespace FarPoint.Win.Spread.Chart
{
    public class ChartShape
    {
        public ChartModel Model { get; set; } = new ChartModel();
        public ChartViewType ViewType { get; set; }
    }
}

namespace FarPoint.Win.Spread
{
    public partial class SheetView
    {
        public List<ChartShape> Charts { get; } = new List<ChartShape>();

        /// <summary>
        /// Adds a chart over a block of cells: one series of the given type for each column after the
        /// first, holding the numbers under the block's first row.
        /// </summary>
        public void AddChart(CellRange range, Type seriesType, int width, int height, int left, int top, ChartViewType viewType, bool showLegend)
        {
            // The width, height, left, top and showLegend arguments are ignored in this stub, so
            // the shape gets no size, place or legend. The library's control sizes and places the
            // chart from them and shows a legend when asked.
            var plotArea = new PlotArea();
            for (int c = range.Column + 1; c < range.Column + range.ColumnCount; c++)
            {
                var series = (Series)Activator.CreateInstance(seriesType);
                for (int r = range.Row + 1; r < range.Row + range.RowCount; r++)
                    if (Cells[r, c].Value is IConvertible value && !(value is string))
                        series.Values.Add(Convert.ToDouble(value));
                plotArea.Series.Add(series);
            }
            var shape = new ChartShape { ViewType = viewType };
            shape.Model.PlotAreas.Add(plotArea);
            Charts.Add(shape);
            FpSpread?.Invalidate();
        }
    }
}
