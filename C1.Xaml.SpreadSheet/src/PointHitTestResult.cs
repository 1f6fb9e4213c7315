/*
 * Hit-test result that adds the hit point and exposes the hit visual as a UIElement.
 */
using Windows.Foundation;
using Windows.UI.Xaml;

namespace C1.Xaml.SpreadSheet
{
    internal class PointHitTestResult : HitTestResult
    {
        Point _pointHit;

        public PointHitTestResult(UIElement visualHit, Point pointHit)
            : base(visualHit)
        {
            this._pointHit = pointHit;
        }

        public Point PointHit
        {
            get { return this._pointHit; }
        }

        new public UIElement VisualHit
        {
            get
            {
                // The constructor only accepts a UIElement, so this cast cannot fail.
                return (UIElement)base.VisualHit;
            }
        }
    }
}
