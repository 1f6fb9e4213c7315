using System;
using System.Linq;
using Windows.Foundation;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;

namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    /// Supports pixel perfect layout rounding for the sheet's cell content.
    /// </summary>
    public sealed class C1LayoutRounder : ContentPresenter
    {
        /// <summary>
        /// Measures the child based on the constraint and rounds up the width and height of the child,
        /// never exceeding the constraint.
        /// </summary>
        /// <param name="constraint">The layout constraint.</param>
        /// <returns>The returned size of this element.</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            // The base measure gives the child's desired size, which may be fractional, for
            // example 40.3 by 17.6.
            Size size = base.MeasureOverride(constraint);
            // Rounding up to whole pixels keeps the edges of the cell content on pixel boundaries.
            // Capping at the constraint keeps the result from exceeding the available space: 40.3
            // becomes 41, but with a constraint of 40.5 it becomes 40.5. An infinite constraint
            // leaves the rounded value as it is.
            size.Width = Math.Min(constraint.Width, Math.Ceiling(size.Width));
            size.Height = Math.Min(constraint.Height, Math.Ceiling(size.Height));
            return size;
        }
    }
}
