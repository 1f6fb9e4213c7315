namespace GrapeCity.BusinessKPI.Sparkline
{
    using System;
    using FarPoint.Win.Spread;
    using FarPoint.Win.Spread.Chart;

    /// <summary>
    /// One KPI's actual and target, each read from a cell range, for a renderer that draws the
    /// actual against the target.
    /// </summary>
    public class TargetSparkline : ISparkline
    {
        public event EventHandler Updated;

        public TargetSparkline(SheetView sheetView, int row, int column, SheetCellRange actual, SheetCellRange target)
        {
            Row = row;
            Column = column;
            // Each range becomes its own segment data, so this sparkline shares no data object
            // with its caller; a change in either is forwarded as Updated.
            Actual = new CellRangeSegmentData(actual.SheetView, actual.Row, actual.Column, actual.RowCount, actual.ColumnCount, new ChartDataSetting());
            Target = new CellRangeSegmentData(target.SheetView, target.Row, target.Column, target.RowCount, target.ColumnCount, new ChartDataSetting());
            Actual.DataChanged += segmentData_DataChanged;
            Target.DataChanged += segmentData_DataChanged;
        }

        private void segmentData_DataChanged(object sender, SegmentDataChangedEventArgs e)
        {
            Updated?.Invoke(this, EventArgs.Empty);
        }

        public int Row { get; set; }

        public int Column { get; set; }

        public ISegmentData Actual { get; }

        public ISegmentData Target { get; }

        /// <summary>The two ranges in the order Actual, Target.</summary>
        public object GetSparkLineData()
        {
            return new[] { Actual, Target };
        }
    }
}
