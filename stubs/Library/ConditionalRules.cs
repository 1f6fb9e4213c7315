// Stand-in for the spreadsheet control library (not to be had here): comparison rules, set on and read back from a
// block of cells; held as set and not drawn.
using System.Drawing;
using System.Linq;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    public enum UnaryComparisonOperator { EqualTo, NotEqualTo, GreaterThan, GreaterThanOrEqualTo, LessThan, LessThanOrEqualTo }
    public enum RegularBoldItalicFontStyle { Regular, Bold, Italic, BoldItalic }

    public class SpreadFontStyle
    {
        public SpreadFontStyle(RegularBoldItalicFontStyle style) { Style = style; }
        public RegularBoldItalicFontStyle Style { get; }
    }

    public abstract class ConditionalFormattingRule : IConditionalFormattingRule { }

    public class UnaryComparisonConditionalFormattingRule : ConditionalFormattingRule
    {
        public UnaryComparisonConditionalFormattingRule(UnaryComparisonOperator op, object value, bool isFormula)
        {
            Operator = op; Value = value; IsFormula = isFormula;
        }
        public UnaryComparisonOperator Operator { get; }
        public object Value { get; }
        public bool IsFormula { get; }
        public Color ForeColor { get; set; }
        public SpreadFontStyle FontStyle { get; set; }
    }

    /// <summary>Rules set on a block of a sheet; clearing takes them off the sheet.</summary>
    public class ConditionalFormatting
    {
        private readonly SheetView sheet;
        private readonly (CellRange[] Ranges, IConditionalFormattingRule[] Rules) entry;
        internal ConditionalFormatting(SheetView sheet, (CellRange[], IConditionalFormattingRule[]) entry) { this.sheet = sheet; this.entry = entry; }
        public IConditionalFormattingRule[] Rules => entry.Rules;
        public void Clear() => sheet.conditionalFormats.Remove(entry);
    }

    public partial class SheetView
    {
        public void SetConditionalFormatting(int row, int column, int rowCount, int columnCount, bool clearOld, IConditionalFormattingRule[] rules)
        {
            if (clearOld)
                foreach (var old in GetConditionalFormatting(row, column, rowCount, columnCount) ?? new ConditionalFormatting[0]) old.Clear();
            SetConditionalFormatting(new[] { new CellRange(row, column, rowCount, columnCount) }, rules);
        }

        /// <summary>The rules set on blocks that overlap this one, or null where there are none.</summary>
        public ConditionalFormatting[] GetConditionalFormatting(int row, int column, int rowCount, int columnCount)
        {
            var found = conditionalFormats.Where(e => e.Ranges.Any(r => r.Row < row + rowCount && row < r.Row + r.RowCount
                && r.Column < column + columnCount && column < r.Column + r.ColumnCount)).Select(e => new ConditionalFormatting(this, e)).ToArray();
            return found.Length == 0 ? null : found;
        }
    }
}
