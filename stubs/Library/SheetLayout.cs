// Stand-in for the spreadsheet control library (not to be had here): scroll bar settings, held as set.
namespace FarPoint.Win.Spread
{
    public enum ScrollBarPolicy { AsNeeded, Never, Always }

    public partial class FpSpread
    {
        public ScrollBarPolicy HorizontalScrollBarPolicy { get; set; }
        public ScrollBarPolicy VerticalScrollBarPolicy { get; set; }
    }
}
