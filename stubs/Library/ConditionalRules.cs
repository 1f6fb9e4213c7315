// Stand-in for the spreadsheet control library (not to be had here): the rules set on a block of cells, read back
// and cleared; held as set and not drawn.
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
    }
}
