// Stand-in for the spreadsheet control library (not to be had here): the skin setting, held as set.
namespace FarPoint.Win.Spread
{
    public enum DefaultSpreadSkins { Office2016White, Office2016Colorful, Default }

    public partial class FpSpread
    {
        public DefaultSpreadSkins DefaultSkin { get; set; }
        public DefaultSpreadSkins Skin { get; set; }
    }
}
