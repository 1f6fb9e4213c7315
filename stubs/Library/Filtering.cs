// Stand-in for the spreadsheet control library (not to be had here): row filters. A column filtered by one of its
// filter items shows only the rows whose value that item keeps; the others are hidden.
using System;
using System.Collections.Generic;
using System.Linq;

namespace FarPoint.Win.Spread
{
    public enum CustomFilterOperatorType { GreaterThanOrEqual }
    public enum FilterListBehavior { UseColumnValuesUnion }

    public class FilterCondition
    {
        public FilterCondition(CustomFilterOperatorType op, object value) { Operator = op; Value = value; }
        public CustomFilterOperatorType Operator { get; }
        public object Value { get; }

        internal bool Matches(object value) => value is IConvertible && !(value is string) && Convert.ToDouble(value) >= Convert.ToDouble(Value);
    }

    public abstract class BaseFilterItem
    {
        public abstract string DisplayName { get; }

        /// <summary>Whether a row with this value stays shown, given all the values of its column.</summary>
        internal abstract bool Keeps(object value, List<object> column);
    }

    /// <summary>Keeps the rows holding the column's largest numbers, as many as it counts.</summary>
    public class Top10FilterItem : BaseFilterItem
    {
        private readonly int count;
        public Top10FilterItem(bool top, int count, bool percent) { this.count = count; }
        public override string DisplayName => "Top " + count;

        internal override bool Keeps(object value, List<object> column)
        {
            var numbers = column.Where(v => v is IConvertible && !(v is string)).Select(Convert.ToDouble).OrderByDescending(x => x).ToList();
            return numbers.Any() && value is IConvertible && !(value is string) && Convert.ToDouble(value) >= numbers[Math.Min(count, numbers.Count) - 1];
        }
    }

    public class CustomFilterItem : BaseFilterItem
    {
        private readonly FilterCondition first, second;
        public CustomFilterItem(FilterCondition first, FilterCondition second, bool and) { this.first = first; this.second = second; }
        public override string DisplayName => "(Custom)";

        internal override bool Keeps(object value, List<object> column) => first.Matches(value) && (second?.Matches(value) ?? true);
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
