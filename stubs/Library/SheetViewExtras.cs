// Stand-in for the spreadsheet control library (not to be had here): more of what the control holds: the state the
// designer saved for it, its sheets by index and its feature switches.
namespace FarPoint.Win.Spread
{
    public class SpreadFeatures
    {
        public bool RichClipboard { get; set; }
        public bool EnhancedShapeEngine { get; set; }
    }

    public partial class FpSpread
    {
        /// <summary>A control made by the designer from its saved state: here the name of its one sheet.</summary>
        public FpSpread(LegacyBehaviors legacyBehaviors, object designerState) : this(legacyBehaviors)
        {
            Sheets.Add(new SheetView((string)designerState));
        }

        public SpreadFeatures Features { get; } = new SpreadFeatures();

        public SheetView GetSheet(int index) => Sheets[index];
    }
}
