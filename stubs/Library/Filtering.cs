// Stand-in for the spreadsheet control library (not to be had here): row filters. A column filtered by one of its
// filter items shows only the rows whose value that item keeps; the others are hidden.
using System;
using System.Collections.Generic;
using System.Linq;

namespace FarPoint.Win.Spread
{
    public enum CustomFilterOperatorType { Equal, NotEqual, GreaterThan, GreaterThanOrEqual, LessThan, LessThanOrEqual }
    public enum FilterListBehavior { UseColumnValuesUnion }

    public class FilterCondition
    {
        public FilterCondition(CustomFilterOperatorType op, object value) { Operator = op; Value = value; }
        public CustomFilterOperatorType Operator { get; }
        public object Value { get; }

        internal bool Matches(object value)
        {
            if (!(value is IConvertible) || value is string) return false;
            int compared = Convert.ToDouble(value).CompareTo(Convert.ToDouble(Value));
            switch (Operator)
            {
                case CustomFilterOperatorType.Equal: return compared == 0;
                case CustomFilterOperatorType.NotEqual: return compared != 0;
                case CustomFilterOperatorType.GreaterThan: return compared > 0;
                case CustomFilterOperatorType.GreaterThanOrEqual: return compared >= 0;
                case CustomFilterOperatorType.LessThan: return compared < 0;
                default: return compared <= 0;
            }
        }
    }

    public abstract class BaseFilterItem
    {
        public abstract string DisplayName { get; }

        /// <summary>Whether a row with this value stays shown, given all the values of its column.</summary>
        internal abstract bool Keeps(object value, List<object> column);
    }

    public class Top10FilterItem : BaseFilterItem
    {
        private readonly bool top, percent;
        private readonly int count;
        public Top10FilterItem(bool top, int count, bool percent) { this.top = top; this.count = count; this.percent = percent; }
        public override string DisplayName => (top ? "Top " : "Bottom ") + count + (percent ? " %" : "");

        internal override bool Keeps(object value, List<object> column)
        {
            var numbers = column.Where(v => v is IConvertible && !(v is string)).Select(Convert.ToDouble).ToList();
            if (!numbers.Any() || !(value is IConvertible) || value is string) return false;
            int n = percent ? (int)Math.Ceiling(numbers.Count * count / 100.0) : count;
            var sorted = top ? numbers.OrderByDescending(x => x).ToList() : numbers.OrderBy(x => x).ToList();
            double limit = sorted[Math.Min(n, sorted.Count) - 1];
            return top ? Convert.ToDouble(value) >= limit : Convert.ToDouble(value) <= limit;
        }
    }

    public class CustomFilterItem : BaseFilterItem
    {
        private readonly FilterCondition first, second;
        private readonly bool and;
        public CustomFilterItem(FilterCondition first, FilterCondition second, bool and) { this.first = first; this.second = second; this.and = and; }
        public override string DisplayName => "(Custom)";

        internal override bool Keeps(object value, List<object> column)
            => second == null ? first.Matches(value) : and ? first.Matches(value) && second.Matches(value) : first.Matches(value) || second.Matches(value);
    }

    public class FilterColumnDefinition
    {
        public FilterColumnDefinition(int columnIndex, FilterListBehavior behavior) { ColumnIndex = columnIndex; Behavior = behavior; }
        public int ColumnIndex { get; }
        public FilterListBehavior Behavior { get; }
        public List<BaseFilterItem> Filters { get; } = new List<BaseFilterItem>();
    }

    public interface IRowFilter
    {
        bool ShowFilterIndicator { get; set; }
        List<FilterColumnDefinition> ColumnDefinitions { get; }
    }

    /// <summary>Hides the rows that a filtered column does not keep.</summary>
    public class HideRowFilter : RowFilter
    {
        public HideRowFilter(SheetView sheet) { Sheet = sheet; }
        public SheetView Sheet { get; }
    }

    public partial class SheetView
    {
        private readonly Dictionary<int, BaseFilterItem> filteredColumns = new Dictionary<int, BaseFilterItem>();

        /// <summary>Filters a column by the item of that name among the row filter's items for it.</summary>
        public void AutoFilterColumn(int column, string filterName, int index)
        {
            var item = RowFilter?.ColumnDefinitions.Where(d => d.ColumnIndex == column)
                .SelectMany(d => d.Filters).LastOrDefault(f => f.DisplayName == filterName);
            if (item == null) return;
            filteredColumns[column] = item;
            ApplyRowFilter();
        }

        public void AutoFilterReset(int column)
        {
            filteredColumns.Remove(column);
            ApplyRowFilter();
        }

        /// <summary>Shows each row that every filtered column keeps and hides the others.</summary>
        private void ApplyRowFilter()
        {
            var columns = filteredColumns.ToDictionary(f => f.Key, f => Enumerable.Range(0, RowCount).Select(r => Cells[r, f.Key].Value).ToList());
            for (int r = 0; r < RowCount; r++)
                Rows[r].Visible = filteredColumns.All(f => f.Value.Keeps(Cells[r, f.Key].Value, columns[f.Key]));
            FpSpread?.Invalidate();
        }
    }
}
