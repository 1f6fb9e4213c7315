// Stand-in for the spreadsheet control library (not to be had here): the rules set on a block of cells, read back
// and cleared. A formula rule that holds for a cell gives it its back colour; other rules are held, not drawn.
using System.Drawing;
using System.Linq;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    public enum RegularBoldItalicFontStyle { Regular, Bold, Italic, BoldItalic }

    public class SpreadFontStyle
    {
        public SpreadFontStyle(RegularBoldItalicFontStyle style) { Style = style; }
        public RegularBoldItalicFontStyle Style { get; }
    }

    public abstract class ConditionalFormattingRule : IConditionalFormattingRule { }

    /// <summary>Rules set on a block of a sheet; clearing takes them off the sheet.</summary>
    public class ConditionalFormatting
    {
        private SheetView sheet;
        private readonly (CellRange[] Ranges, IConditionalFormattingRule[] Rules) entry;
        internal ConditionalFormatting(SheetView sheet, (CellRange[], IConditionalFormattingRule[]) entry) { this.sheet = sheet; this.entry = entry; }
        public ConditionalFormatting(CellRange range, IConditionalFormattingRule[] rules) { entry = (new[] { range }, rules); }
        public IConditionalFormattingRule[] Rules => entry.Rules;
        public void Clear() => sheet?.conditionalFormats.Remove(entry);

        internal void SetOn(SheetView sheet)
        {
            this.sheet = sheet;
            sheet.conditionalFormats.Add(entry);
        }
    }

    public partial class SheetView
    {
        /// <summary>The rules set on blocks that overlap this one, or null where there are none.</summary>
        public ConditionalFormatting[] GetConditionalFormatting(int row, int column, int rowCount, int columnCount)
        {
            var found = conditionalFormats.Where(e => e.Ranges.Any(r => r.Row < row + rowCount && row < r.Row + r.RowCount
                && r.Column < column + columnCount && column < r.Column + r.ColumnCount)).Select(e => new ConditionalFormatting(this, e)).ToArray();
            return found.Length == 0 ? null : found;
        }

        /// <summary>The back colour of the first formula rule that holds for a cell (computed there); empty where none does.</summary>
        internal Color RuleBackColor(int row, int column)
        {
            foreach (var (ranges, rules) in conditionalFormats.ToList())
            {
                var range = ranges.FirstOrDefault(r => r.Contains(row, column));
                foreach (var rule in range == null ? new FormulaConditionalFormattingRule[0] : rules.OfType<FormulaConditionalFormattingRule>())
                {
                    var formula = ReferenceStyle == ReferenceStyle.R1C1 ? ClosedXML.Parser.FormulaConverter.ToA1(rule.Formula, row + 1, column + 1)
                        : Formulas.Shift(rule.Formula, row - range.Row, column - range.Column);
                    var holds = Compute(row, column, formula);
                    if (!rule.BackColor.IsEmpty && (holds is bool b ? b : holds is double n && n != 0)) return rule.BackColor;
                }
            }
            return Color.Empty;
        }
    }
}
