using System;
using System.Collections.Generic;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Chart;

namespace GrapeCity.StudentDashboard.Sparkline
{
    /// <summary>One or two sets of values of a row (scores, or absence and tardy dates) for a renderer to spread along a line.</summary>
    public class DistributionSparkline : ISparkline
    {
        public event EventHandler Updated;

        public DistributionSparkline(SheetView sheet, int row, int column, SheetCellRange first, SheetCellRange second)
        {
            Sheet = sheet;
            Row = row;
            Column = column;
            First = Data(first);
            Second = Data(second);
        }

        private ISegmentData Data(SheetCellRange range)
        {
            if (range == null)
                return null;
            var data = new CellRangeSegmentData(range.SheetView, range.Row, range.Column, range.RowCount, range.ColumnCount, new ChartDataSetting());
            data.DataChanged += (s, e) => Updated?.Invoke(this, EventArgs.Empty);
            return data;
        }

        public SheetView Sheet { get; }
        public int Row { get; set; }
        public int Column { get; set; }

        [CellRangeSegmentDataSupport("First", true)]
        public ISegmentData First { get; }

        [CellRangeSegmentDataSupport("Second", true)]
        public ISegmentData Second { get; }

        /// <summary>The sets in the order First, Second.</summary>
        public object GetSparkLineData()
        {
            return new List<ISegmentData> { First, Second };
        }
    }
}
