// Stand-in for the spreadsheet control library (not to be had here): sparklines. The sheet holds its sparkline
// groups (a cell holds one sparkline) and the grid paints each sparkline through its group's renderer; the library's
// own renderers draw nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using FarPoint.Win.Spread.Chart;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win
{
    public interface ISerializeSupport
    {
        bool Serialize(XmlTextWriter w);
        bool Deserialize(XmlNodeReader r);
    }

    public static class Serializer
    {
        public static void SerializeString(string value, string name, XmlTextWriter w) => w.WriteElementString(name, value);

        public static object CreateObjectInstanceAndDeserialize(XmlNodeReader r, Type type)
        {
            var instance = Activator.CreateInstance(type, true);
            return ((ISerializeSupport)instance).Deserialize(r) ? instance : null;
        }
    }
}

namespace FarPoint.Win.Spread
{
    public enum SparklineType { Line, Column, Winloss }

    public interface ISparkline
    {
        int Row { get; set; }
        int Column { get; set; }
        object GetSparkLineData();
        event EventHandler Updated;
    }

    public interface ISparklineSetting { }

    public interface ISparklineRenderer
    {
        void PaintSparkline(Graphics g, Rectangle rectangle, Sparkline sparkline);
    }

    public interface ISparklineGroup : IEnumerable<ISparkline>
    {
        ISparklineRenderer Renderer { get; set; }
        ISparklineSetting Setting { get; set; }
    }

    public delegate void ItemEventHandler(object sender, ItemEventArgs e);

    public class ItemEventArgs : EventArgs
    {
        public ItemEventArgs(object item) { Item = item; }
        public object Item { get; }
    }

    public interface INotifyItemChanged
    {
        event ItemEventHandler ItemAdded;
        event ItemEventHandler ItemRemoved;
        event ItemEventHandler ItemUpdated;
    }

    public delegate void ReloadSheetCellRangeEventHandler(object sender, EventArgs e);

    public interface ISheetCellRangeSupport
    {
        event ReloadSheetCellRangeEventHandler FormulaChanged;
        void ReLoadFormula(FpSpread spread, SheetView ownerSheetView);
        bool ReferenceError { get; }
    }

    /// <summary>What a renderer is handed: the sparkline's data and its group's setting.</summary>
    public class Sparkline
    {
        internal Sparkline(ISparkline data, ISparklineSetting setting) { Data = data; Setting = setting; }
        public ISparkline Data { get; }
        public ISparklineSetting Setting { get; }
    }

    /// <summary>The library's renderers: the stand-in draws no charts of its own.</summary>
    public class ExcelBaseSparkLineRenderer : ISparklineRenderer
    {
        public virtual void PaintSparkline(Graphics g, Rectangle r, Sparkline sparkline) { }
    }

    public class LineSparklineRenderer : ExcelBaseSparkLineRenderer { }

    public class ExcelSparklineSetting : ISparklineSetting
    {
        public bool ShowNegative { get; set; }
        public bool DisplayHidden { get; set; }
        public bool ShowMarkers { get; set; }
        public Color MarkersColor { get; set; }
        public Color SeriesColor { get; set; }
    }

    /// <summary>A sparkline over the cells its formula names (A1 or R1C1, relative to its own cell).</summary>
    public class ExcelSparkline : ISparkline
    {
        internal SheetView Sheet;
        public int Row { get; set; }
        public int Column { get; set; }
        public string Formula { get; set; }
        public event EventHandler Updated;

        public object GetSparkLineData()
        {
            var (sheet, range) = RangeText.Resolve(Formula, Sheet, Row, Column);
            return range == null ? null : new CellRangeSegmentData(sheet, range.Row, range.Column, range.RowCount, range.ColumnCount, new ChartDataSetting());
        }
    }

    public class ExcelSparklineGroup : Collection<ISparkline>, ISparklineGroup
    {
        internal event Action<ISparkline> Added;
        protected override void InsertItem(int index, ISparkline item) { base.InsertItem(index, item); Added?.Invoke(item); }
        public ISparklineRenderer Renderer { get; set; } = new LineSparklineRenderer();
        public ISparklineSetting Setting { get; set; } = new ExcelSparklineSetting();
    }

    /// <summary>
    /// The sparkline groups of a sheet, in the order added. A cell holds one sparkline: a group added here, and each
    /// sparkline added to one of its groups later, takes the sparkline its cell had out of that one's group.
    /// </summary>
    public class SparklineContainer : IEnumerable<ISparklineGroup>
    {
        private readonly List<ISparklineGroup> groups = new List<ISparklineGroup>();

        public void Add(ISparklineGroup group)
        {
            groups.Add(group);
            foreach (var item in group.ToList()) Claim(group, item);
            if (group is INotifyItemChanged notify) notify.ItemAdded += (s, e) => Claim(group, (ISparkline)e.Item);
            else if (group is ExcelSparklineGroup excel) excel.Added += item => Claim(group, item);
        }

        private void Claim(ISparklineGroup owner, ISparkline item)
        {
            if (groups.Contains(owner))
                Remove(old => old != item && old.Row == item.Row && old.Column == item.Column);
        }

        /// <summary>Takes the sparklines that match out of their groups.</summary>
        internal void Remove(Func<ISparkline, bool> match)
        {
            foreach (var group in groups.ToList())
                if (group is ICollection<ISparkline> items)
                    foreach (var item in items.Where(match).ToList()) items.Remove(item);
        }

        public void Clear() => groups.Clear();
        public int Count => groups.Count;
        public IEnumerator<ISparklineGroup> GetEnumerator() => groups.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class SheetView
    {
        public SparklineContainer SparklineContainer { get; } = new SparklineContainer();

        /// <summary>Adds a library sparkline in the cell of <paramref name="location"/> over the data range.</summary>
        public void AddSparkline(SheetCellRange data, CellRange location, SparklineType type, ExcelSparklineSetting setting)
        {
            var group = new ExcelSparklineGroup { Setting = setting };
            group.Add(new ExcelSparkline { Row = location.Row, Column = location.Column, Formula = "'" + data.SheetName + "'!" + RangeText.A1(data) });
            SparklineContainer.Add(group);
        }

        /// <summary>Adds one group of library sparklines: in the cell of each location, over the data range of the same place.</summary>
        public void AddSparkline(SheetCellRange[] data, CellRange[] locations, SparklineType type, ExcelSparklineSetting setting)
        {
            var group = new ExcelSparklineGroup { Setting = setting };
            for (int i = 0; i < locations.Length; i++)
                group.Add(new ExcelSparkline { Row = locations[i].Row, Column = locations[i].Column, Formula = "'" + data[i].SheetName + "'!" + RangeText.A1(data[i]) });
            SparklineContainer.Add(group);
        }

        /// <summary>Removes the sparklines whose cells lie in the range.</summary>
        public void ClearSparklines(CellRange range) => SparklineContainer.Remove(item => range.Contains(item.Row, item.Column));
    }

    public partial class FpSpread
    {
        /// <summary>Paints each sparkline in view through its group's renderer, inside its cell (from copies of the
        /// lists, which code on another thread may be filling); a cell shows only the one added last.</summary>
        private void PaintSparklines(Graphics g, SheetView sheet)
        {
            var drawn = new HashSet<(int, int)>();
            foreach (var group in sheet.SparklineContainer.Reverse())
                foreach (var item in group.Reverse())
                {
                    if (item.Row < topRow || item.Column < leftColumn || item.Row >= sheet.RowCount || item.Column >= sheet.ColumnCount || !drawn.Add((item.Row, item.Column))) continue;
                    if (item is ExcelSparkline excel) excel.Sheet = sheet;
                    var rect = CellBounds(sheet, item.Row, item.Column);
                    var clip = g.Clip;
                    g.IntersectClip(rect);
                    group.Renderer?.PaintSparkline(g, rect, new Sparkline(item, group.Setting));
                    g.Clip = clip;
                }
        }
    }

    /// <summary>Cell ranges written as text: "Sheet!A1:B2", "$C$3", "RC[-2]:RC[-1]".</summary>
    internal static class RangeText
    {
        private static readonly Regex A1Cell = new Regex(@"^\$?([A-Za-z]{1,3})\$?(\d+)$");
        private static readonly Regex R1C1Cell = new Regex(@"^[Rr](\[-?\d+\]|\d+)?[Cc](\[-?\d+\]|\d+)?$");

        /// <summary>The sheet and range a reference names; relative R1C1 parts count from (row, column) of the context sheet.</summary>
        internal static (SheetView Sheet, CellRange Range) Resolve(string text, SheetView context, int row, int column)
        {
            if (string.IsNullOrEmpty(text)) return (context, null);
            var sheet = context;
            var corners = new List<(int Row, int Column)>();
            foreach (var part in text.Trim().TrimStart('=').Split(':'))
            {
                var cell = part.Trim();
                int bang = cell.LastIndexOf('!');
                if (bang >= 0)
                {
                    var name = cell.Substring(0, bang).Trim('\'');
                    sheet = context?.FpSpread?.Sheets.Find(s => s.SheetName == name) ?? sheet;
                    cell = cell.Substring(bang + 1);
                }
                var a1 = A1Cell.Match(cell);
                var r1c1 = R1C1Cell.Match(cell);
                if (a1.Success)
                    corners.Add((int.Parse(a1.Groups[2].Value) - 1, SheetView.ColumnIndex(a1.Groups[1].Value)));
                else if (r1c1.Success)
                    corners.Add((Formulas.Part(r1c1.Groups[1].Value, row), Formulas.Part(r1c1.Groups[2].Value, column)));
                else
                    return (sheet, null);
            }
            var first = corners[0];
            var last = corners[corners.Count - 1];
            int r1 = Math.Min(first.Row, last.Row), c1 = Math.Min(first.Column, last.Column);
            return (sheet, new CellRange(r1, c1, Math.Abs(last.Row - first.Row) + 1, Math.Abs(last.Column - first.Column) + 1));
        }

        internal static string A1(CellRange range)
        {
            string Cell(int r, int c) => FpSpread.ColumnName(c) + (r + 1);
            var start = Cell(range.Row, range.Column);
            return range.RowCount == 1 && range.ColumnCount == 1 ? start : start + ":" + Cell(range.Row + range.RowCount - 1, range.Column + range.ColumnCount - 1);
        }
    }
}

namespace FarPoint.Win.Spread.Chart
{
    public class ChartDataSetting { }

    public delegate void PropertyTrackChangedEventHandler(object sender, PropertyTrackChangedEventArgs e);

    public class PropertyTrackChangedEventArgs : PropertyChangedEventArgs
    {
        public PropertyTrackChangedEventArgs(string propertyName, object oldValue, object newValue) : base(propertyName)
        {
            OldValue = oldValue; NewValue = newValue;
        }
        public object OldValue { get; }
        public object NewValue { get; }
    }

    public interface IPropertyChangedNotification
    {
        event PropertyTrackChangedEventHandler PropertyChanged;
    }

    public delegate void SegmentDataChangedEventHandler(object sender, SegmentDataChangedEventArgs e);

    public class SegmentDataChangedEventArgs : EventArgs { }

    public interface ISegmentData
    {
        int Count { get; }
        object GetValue(int index);
        event SegmentDataChangedEventHandler DataChanged;
    }

    /// <summary>A block of cells on a sheet.</summary>
    public class SheetCellRange : CellRange
    {
        public SheetCellRange(SheetView sheetView, int row, int column, int rowCount, int columnCount) : base(row, column, rowCount, columnCount)
        {
            SheetView = sheetView;
        }
        public SheetCellRange(string sheetName, int row, int column, int rowCount, int columnCount) : base(row, column, rowCount, columnCount)
        {
            this.sheetName = sheetName;
        }
        private readonly string sheetName;
        public SheetView SheetView { get; }
        public string SheetName => SheetView?.SheetName ?? sheetName;
    }

    /// <summary>The values of a block of cells, read row by row when asked.</summary>
    public class CellRangeSegmentData : SheetCellRange, ISegmentData
    {
        public CellRangeSegmentData(SheetView sheetView, int row, int column, int rowCount, int columnCount, ChartDataSetting setting)
            : base(sheetView, row, column, rowCount, columnCount) { }

        public int Count => RowCount * ColumnCount;
        /// <summary>A cell's value as charts read it: a date as its OLE Automation number.</summary>
        public object GetValue(int index)
        {
            var value = SheetView?.Cells[Row + index / ColumnCount, Column + index % ColumnCount].Value;
            return value is DateTime date ? date.ToOADate() : value;
        }
        public event SegmentDataChangedEventHandler DataChanged;
    }
}
