// Stand-in for the spreadsheet control library (not to be had here): the skin and status bar settings, held as set.
namespace FarPoint.Win.Spread
{
    public enum DefaultSpreadSkins { Office2016White }

    public partial class FpSpread
    {
        public DefaultSpreadSkins DefaultSkin { get; set; }
        public bool StatusBarVisible { get; set; }
    }
}
