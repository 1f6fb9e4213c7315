/*
 * Answers whether a C1DragHelperMode value includes a given flag, with one extension method per
 * flag so callers can write mode.TranslateX() instead of repeating the mask test.
 */
namespace C1.Xaml.SpreadSheet
{
    internal static class C1DragHelperModeExtensions
    {
        public static bool TranslateX(this C1DragHelperMode mode)
        {
            // Each method masks with one flag and compares to that flag, so it returns true only
            // when every bit of that flag is set, whatever other flags are combined with it.
            return (mode & C1DragHelperMode.TranslateX) == C1DragHelperMode.TranslateX;
        }
        public static bool TranslateY(this C1DragHelperMode mode)
        {
            return (mode & C1DragHelperMode.TranslateY) == C1DragHelperMode.TranslateY;
        }
        public static bool IsInertial(this C1DragHelperMode mode)
        {
            return (mode & C1DragHelperMode.IsInertial) == C1DragHelperMode.IsInertial;
        }
        public static bool TranslateRailX(this C1DragHelperMode mode)
        {
            return (mode & C1DragHelperMode.TranslateRailX) == C1DragHelperMode.TranslateRailX;
        }
        public static bool TranslateRailY(this C1DragHelperMode mode)
        {
            return (mode & C1DragHelperMode.TranslateRailY) == C1DragHelperMode.TranslateRailY;
        }
    }
}
