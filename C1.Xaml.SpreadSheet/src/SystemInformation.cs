/*
 * Fixed UI metrics for scrollbar sizes, smooth scrolling, double clicks, search reset delay and
 * hyperlink colours, shared as constants and static read-only colours.
 */
using Windows.UI;

namespace C1.Xaml.SpreadSheet
{
    internal class SystemInformation
    {
        public const int VerticalScrollBarWidth = 0x12;
        public const int HorizontalScrollBarHeight = 0x12;
        public const double SmoothScrollStep = 0.15;
        public const int DoubleClickTime = 400;
        public const double DoubleClickDistance = 4.0;
        public const int AutoSearchResetDelay = 400;
        public static readonly Color LinkColor = Colors.Blue;
        public static readonly Color VisitedLinkColor = Colors.Purple;
    }
}
