/*
 * Holds eight cell ranges of one bullet chart and five flags that choose what is drawn. Each range
 * is wrapped as its own segment data, and a change in any of them is raised as Updated. Names
 * fixes the range order, which _data, the properties, GetSparkLineData and the XML attributes all
 * share. Serialize writes row, column, flags and each range as sheet name, row, column, row count
 * and column count. Deserialize keeps those ranges only as text, so ReloadFormula must run against
 * the loaded spread before the ranges exist again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Chart;

namespace GrapeCity.DashBoard.Sparklines
{
    /// <summary>
    /// One bullet chart of the dashboard: actual, target, good and bad values, units actual and
    /// target, and the block's largest units and revenue that set the scale, each read from one
    /// Data cell; the flags say which parts are drawn.
    /// </summary>
    [Serializable]
    public class BulletChartSparkline : ISparkline, ISerializeSupport
    {
        public event EventHandler Updated;

        /// <summary>
        /// Attribute names of the eight ranges; index i names _data[i], so the two must keep the
        /// same order.
        /// </summary>
        private static readonly string[] Names = { "Actual", "Target", "Good", "Bad", "ActualUnit", "TargetUnit", "MaxUnit", "MaxRevenue" };
        private ISegmentData[] _data = new ISegmentData[8];
        // Sheet name, row, column, row count and column count of each range, as Deserialize read them.
        private string[] _ranges;

        /// <summary>
        /// Leaves every range null until ReloadFormula rebuilds them from what Deserialize read.
        /// </summary>
        public BulletChartSparkline()
        {
        }

        public BulletChartSparkline(SheetView sheetView, int row, int column, SheetCellRange actual, SheetCellRange target, SheetCellRange good, SheetCellRange bad,
            SheetCellRange actualUnit, SheetCellRange targetUnit, SheetCellRange maxUnit, SheetCellRange maxRevenue,
            bool isTargetShow, bool isActualShow, bool isGoodShow, bool isBadShow, bool isUnitPrinted)
        {
            Row = row;
            Column = column;
            // Listed in Names order so each range lands at its own index.
            SheetCellRange[] ranges = { actual, target, good, bad, actualUnit, targetUnit, maxUnit, maxRevenue };
            for (int i = 0; i < ranges.Length; i++)
            {
                _data[i] = new CellRangeSegmentData(ranges[i].SheetView, ranges[i].Row, ranges[i].Column, ranges[i].RowCount, ranges[i].ColumnCount, new ChartDataSetting());
                _data[i].DataChanged += segmentData_DataChanged;
            }
            IsTargetShow = isTargetShow;
            IsActaulShow = isActualShow;
            IsGoodShow = isGoodShow;
            IsBadShow = isBadShow;
            IsUnitPrinted = isUnitPrinted;
        }

        private void segmentData_DataChanged(object sender, SegmentDataChangedEventArgs e)
        {
            Updated?.Invoke(this, EventArgs.Empty);
        }

        public int Row { get; set; }
        public int Column { get; set; }
        public ISegmentData Actual => _data[0];
        public ISegmentData Target => _data[1];
        public ISegmentData Good => _data[2];
        public ISegmentData Bad => _data[3];
        public ISegmentData ActualUnit => _data[4];
        public ISegmentData TargetUnit => _data[5];
        public ISegmentData MaxUnit => _data[6];
        public ISegmentData MaxRevenue => _data[7];
        public bool IsTargetShow { get; private set; }
        public bool IsActaulShow { get; private set; }
        public bool IsGoodShow { get; private set; }
        public bool IsBadShow { get; private set; }
        public bool IsUnitPrinted { get; private set; }

        /// <summary>The eight ranges in the order Actual, Target, Good, Bad, ActualUnit, TargetUnit, MaxUnit, MaxRevenue.</summary>
        public object GetSparkLineData()
        {
            return new List<ISegmentData>(_data);
        }

        /// <summary>Rebuilds the ranges that Deserialize read, on the sheets of the spread named in them.</summary>
        public void ReloadFormula(FpSpread spread, SheetView ownerSheetView)
        {
            // Nothing was deserialized, so the ranges built by the constructor are kept.
            if (_ranges == null)
                return;
            for (int i = 0; i < _data.Length; i++)
            {
                string[] parts = _ranges[i].Split(',');
                // Text that does not parse becomes 0. For example "Data,4,2,1,1" gives sheet Data,
                // row 4, column 2, one row and one column; n[0], taken from the sheet name, is not
                // used.
                int[] n = Array.ConvertAll(parts, p => int.TryParse(p, out int v) ? v : 0);
                // The rebuilt data gets no DataChanged handler, so its changes do not raise
                // Updated.
                _data[i] = new CellRangeSegmentData(spread.Sheets[parts[0]], n[1], n[2], n[3], n[4], new ChartDataSetting());
            }
        }

        public bool Serialize(XmlTextWriter w)
        {
            w.WriteAttributeString("row", Row.ToString(CultureInfo.InvariantCulture));
            w.WriteAttributeString("column", Column.ToString(CultureInfo.InvariantCulture));
            // Written as "True,False,..." in the order that Deserialize reads back with
            // bool.Parse.
            w.WriteAttributeString("flags", string.Join(",", IsTargetShow, IsActaulShow, IsGoodShow, IsBadShow, IsUnitPrinted));
            for (int i = 0; i < _data.Length; i++)
            {
                // The cast requires each range to be a CellRangeSegmentData.
                var range = (CellRangeSegmentData)_data[i];
                w.WriteAttributeString(Names[i], string.Join(",", range.SheetName, range.Row, range.Column, range.RowCount, range.ColumnCount));
            }
            return true;
        }

        public bool Deserialize(XmlNodeReader r)
        {
            // A missing attribute returns false at once; values read before it are kept.
            if (!r.MoveToAttribute("row"))
                return false;
            Row = XmlConvert.ToInt32(r.Value);
            if (!r.MoveToAttribute("column"))
                return false;
            Column = XmlConvert.ToInt32(r.Value);
            if (!r.MoveToAttribute("flags"))
                return false;
            // bool.Parse throws on any other text, and fewer than five entries throws when
            // indexing.
            bool[] flags = Array.ConvertAll(r.Value.Split(','), bool.Parse);
            IsTargetShow = flags[0];
            IsActaulShow = flags[1];
            IsGoodShow = flags[2];
            IsBadShow = flags[3];
            IsUnitPrinted = flags[4];
            // The ranges stay as text here; only ReloadFormula turns them back into segment data.
            _ranges = new string[Names.Length];
            for (int i = 0; i < Names.Length; i++)
            {
                if (!r.MoveToAttribute(Names[i]))
                    return false;
                _ranges[i] = r.Value;
            }
            return true;
        }
    }
}
