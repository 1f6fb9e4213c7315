/*
 * Holds the point to hit-test; set at construction and replaceable through SetHitPoint, so one
 * instance can serve several points.
 */
using Windows.Foundation;

namespace C1.Xaml.SpreadSheet
{
    internal class PointHitTestParameters
    {
        Point _hitPoint;

        public PointHitTestParameters(Point point)
        {
            this._hitPoint = point;
        }

        internal void SetHitPoint(Point hitPoint)
        {
            this._hitPoint = hitPoint;
        }

        public Point HitPoint
        {
            get { return this._hitPoint; }
        }
    }
}
