/*
 * Base result of a hit test: holds the visual element that was hit, fixed at construction and read
 * through VisualHit.
 */
using Windows.Foundation;
using Windows.UI.Xaml;

namespace C1.Xaml.SpreadSheet
{
    internal abstract class HitTestResult
    {
        DependencyObject _visualHit;
        internal HitTestResult(DependencyObject visualHit)
        {
            this._visualHit = visualHit;
        }

        public DependencyObject VisualHit
        {
            get { return this._visualHit; }
        }
    }
}
