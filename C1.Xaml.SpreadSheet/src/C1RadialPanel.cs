/*
 * Lays out children in equal angular sectors around the centre of the panel. Measure passes the
 * full available size to each child. Arrange uses half the smaller side as the radius, orders
 * visible children by DisplayIndex and pads the list to the parent's sector count. It then divides
 * the span from StartAngle to EndAngle into equal strips. Each child is either rotated about the
 * panel centre or placed unrotated at half the radius. For C1RadialMenuItem children it also
 * writes Angle, CenterPoint and the outer, expand and check arc geometry that the item draws with.
 * Changing StartAngle, EndAngle or RotateChildren invalidates measure, which leads to a new
 * arrange.
 */
namespace C1.Xaml.SpreadSheet {
	using System;
    using System.Collections.Generic;

    using Windows.Foundation;
    using Windows.UI.Xaml;
	using Windows.UI.Xaml.Controls;
	using Windows.UI.Xaml.Media;

	public class C1RadialPanel : Panel
    {
        #region Default values customization

        private void SetCustomDefaultValues()
        {
        }
        #endregion

        #region Overriden from base Panel
        /// <summary>
        /// Children are positioned here before the base implementation supplies the returned size.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {

            ArrangeChildren(finalSize.Width, finalSize.Height);
            return base.ArrangeOverride(finalSize);
        }

        /// <summary>
        /// Each child is offered the whole available size, and its DesiredSize is later used for
        /// its width in arrange.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (UIElement child in Children)
                child.Measure(availableSize);

            return base.MeasureOverride(availableSize);
        }
        #endregion

        #region Utilities
        private void ArrangeChildren(double availableWidth, double availableHeight)
        {
            // A 300 x 200 panel gives a radius of 100. A zero or negative radius skips arranging
            // entirely.
            double radialSize = Math.Min(availableWidth, availableHeight) / 2;
            if (radialSize <= 0) { return; }
            UIElementCollection children = this.Children;
            int childrenCount = children.Count;
            // The value -1 means no sector count applies, and then the number of sorted slots
            // decides the strip count.
            int sectorsCount = -1;

            // Sort items by display index
            var sortedChildren = new List<UIElement>(childrenCount);
            for (int i = 0; i < childrenCount; i++)
            {
                UIElement child = children[i];
                if (child.Visibility != Visibility.Collapsed)
                {
                    var item = child as C1RadialMenuItem;
                    if (item != null)
                    {
                        // The sector count is read only when Children[0] is a visible
                        // C1RadialMenuItem. Its ParentItem is either the menu or a parent item.
                        if (i == 0)
                        {
                            var itemsOwner = item.ParentItem;
                            if (itemsOwner is C1RadialMenu)
                                sectorsCount = ((C1RadialMenu)itemsOwner).SectorCount;
                            else
                                sectorsCount = ((C1RadialMenuItem)itemsOwner).SectorCount;
                        }
                        // An item with a DisplayIndex goes to that exact slot, and the list is
                        // grown with nulls as needed. DisplayIndex 3 on an empty list gives [null,
                        // null, null, item]. A later child with the same index overwrites the
                        // earlier one.
                        if (item.DisplayIndex >= 0)
                        {
                            int index = item.DisplayIndex;
                            while (sortedChildren.Count <= index)
                                sortedChildren.Add(null);
                            sortedChildren[index] = item;
                            continue;
                        }
                    }
                    // Non-items and items with a negative DisplayIndex are appended after the
                    // slots filled so far.
                    sortedChildren.Add(child);
                }
            }

            // Correct list size by setting sectorsCount as minimal value and filling list with nulls
            childrenCount = sectorsCount >= 0 ? sectorsCount : sortedChildren.Count;
            // Pads the list with nulls to at least childrenCount + 1 entries. With SectorCount 6
            // and 4 children there are 6 strips, and the null slots leave their sectors empty.
            // Children beyond the sector count keep advancing by one strip angle each.
            while (sortedChildren.Count <= childrenCount)
                sortedChildren.Add(null);
            int idx = 0;

            double startAngle = this.StartAngle;
            double endAngle = this.EndAngle;
            if (startAngle > endAngle)
            {
                // Swaps the angles without a temporary. With start 270 and end 90: start becomes
                // 360, end becomes 270, then start becomes 90.
                startAngle += endAngle; endAngle = startAngle - endAngle; startAngle -= endAngle;
            }
            var angle = endAngle - startAngle;
            // Equal start and end angles mean a full circle.
            if (angle == 0)
                angle = 360;
            // With the defaults 0 to 360 and 8 slots, the strip is 45 degrees. The half-angles are
            // then 22.5 degrees for the outer arc, 22 for the expand arc and 21.5 for the check
            // arc.
            double stripSize = angle / childrenCount;
            double midRadians = ToRadians(stripSize / 2d);
            double expandRadians = ToRadians(stripSize / 2d - 0.5);
            double checkRadians = ToRadians(stripSize / 2d - 1);
            var rotateChildren = RotateChildren;
            for (int i = 0; i < sortedChildren.Count; i++)
            {
                UIElement child = sortedChildren[i];

                // Each sector is drawn as a wedge that opens to the right from (0, centerY). With
                // radius 100 and a 45 degree strip, X is about 92.4, Y about 38.3 and the wedge
                // height about 76.5.
                Windows.Foundation.Point startPoint = new Windows.Foundation.Point(radialSize * Math.Cos(midRadians), radialSize * Math.Sin(midRadians));
                double centerY = startPoint.Y;
                double radialHeight = centerY * 2;

                // idx advances for null slots too, so empty sectors keep their angle and the
                // children after them do not shift.
                double angleOffset = startAngle + (stripSize * idx);
                idx++;

                if (child != null)
                {
                    var item = child as C1RadialMenuItem;
                    if (item != null)
                    {
                        item.Angle = angleOffset;
                        item.CenterPoint = new Windows.Foundation.Point(0, centerY);
                        item.OuterArc.Size = new Windows.Foundation.Size(radialSize, radialSize);
                        item.OuterArc.StartPoint = new Windows.Foundation.Point(startPoint.X, 0);
                        item.OuterArc.EndPoint = new Windows.Foundation.Point(startPoint.X, startPoint.Y * 2);
                        // The expand arc runs along the middle of the expand band, and the check
                        // arc sits 4 units inside that band.
                        FillArcDef(item.ExpandArc, radialSize - item.ExpandAreaThickness / 2, centerY, expandRadians);
                        FillArcDef(item.CheckArc, radialSize - item.ExpandAreaThickness - 4, centerY, checkRadians);
                    }

                    // The child's left edge is placed at the panel centre with its vertical middle
                    // at centerY. Rotating about (0, centerY) therefore pivots the wedge's tip
                    // around the panel centre.
                    if (rotateChildren)
                    {
                        var rotateTransform = new RotateTransform();
                        rotateTransform.CenterX = 0;
                        rotateTransform.CenterY = centerY;
                        rotateTransform.Angle = angleOffset;
                        child.RenderTransform = rotateTransform;
                        child.Arrange(new Rect((availableWidth / 2), availableHeight / 2 - centerY, child.DesiredSize.Width, radialHeight));
                    }
                    else
                    {
                        // The child is centred horizontally on the point at half the radius along
                        // angleOffset, and shifted vertically by centerY. At angle 0, radius 100
                        // and width 300, that point is x = 50 + 150.
                        double inRadians = ToRadians(angleOffset);
                        var x = radialSize * 0.5 * Math.Cos(inRadians);
                        var y = radialSize * 0.5 * Math.Sin(inRadians);
                        child.Arrange(new Rect(x + (availableWidth / 2) - child.DesiredSize.Width / 2, y + (availableHeight / 2) - centerY, child.DesiredSize.Width, child.DesiredSize.Height));
                    }
                }
            }
        }

        /// <summary>
        /// Produces an arc whose end points lie symmetrically about centerY at x = radius * cos.
        /// The start is at centerY - radius * sin and the end at centerY + radius * sin.
        /// </summary>
        private static void FillArcDef(ArcSegmentDef arcDef, double radius, double centerY, double radians)
        {
            var startPoint = new Windows.Foundation.Point(radius * Math.Cos(radians), radius * Math.Sin(radians));
            arcDef.StartPoint = new Windows.Foundation.Point(startPoint.X, centerY - startPoint.Y);
            arcDef.EndPoint = new Windows.Foundation.Point(startPoint.X, arcDef.StartPoint.Y + startPoint.Y * 2);
            arcDef.Size = new Windows.Foundation.Size(radius, radius);
        }

        /// <summary>
        /// For example, 180 degrees becomes pi.
        /// </summary>
        private static double ToRadians(double degrees)
        {
            return (Math.PI / 180) * degrees;
        }
        #endregion

        #region Properties
        #region StartAngle
        /// <summary>
        /// Get\set Start Angle
        /// </summary>
        public double StartAngle
        {
            get { return (double)GetValue(StartAngleProperty); }
            set { SetValue(StartAngleProperty, value); }
        }

		/// <summary>
		/// Defaults to 0, and together with EndAngle's default of 360 this gives a full circle.
		/// </summary>
		public static readonly DependencyProperty StartAngleProperty =
			DependencyProperty.Register("StartAngle", typeof(double), typeof(C1RadialPanel), new PropertyMetadata(0.0, OnStartAnglePropertyChanged));

		/// <summary>
		/// Re-measures only when the value actually changes.
		/// </summary>
		private static void OnStartAnglePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var ctrl = d as C1RadialPanel;
			double oldValue = (double)e.OldValue;
			double newValue = (double)e.NewValue;
			if (newValue != oldValue)
				ctrl.InvalidateMeasure();
			}
		#endregion
        #region EndAngle
        /// <summary>
        /// Gets\sets the EndAngle property. This dependency property indicates the end angle which determines the bounding sector's end angle within which the Panel element will create all its children.
        /// </summary>
        public double EndAngle
        {
            get { return (double)GetValue(EndAngleProperty); }
            set { SetValue(EndAngleProperty, value); }
        }

		/// <summary>
		/// Defaults to 360. The panel swaps start and end if start is larger.
		/// </summary>
		public static readonly DependencyProperty EndAngleProperty =
			DependencyProperty.Register("EndAngle", typeof(double), typeof(C1RadialPanel), new PropertyMetadata(360.0, OnEndAnglePropertyChanged));

		private static void OnEndAnglePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var ctrl = d as C1RadialPanel;
			double oldValue = (double)e.OldValue;
			double newValue = (double)e.NewValue;
			if (newValue != oldValue)
				ctrl.InvalidateMeasure();
			}
		#endregion

        #region RotateChildren
        /// <summary>
        /// Gets\sets the RotateChildren property. Determines whether to rotate children to corresponding angle.
        /// </summary>
        public bool RotateChildren
        {
            get { return (bool)GetValue(RotateChildrenProperty); }
            set { SetValue(RotateChildrenProperty, value); }
        }

		/// <summary>
		/// Defaults to true, so children are rotated to their sector angle unless this is turned
		/// off.
		/// </summary>
		public static readonly DependencyProperty RotateChildrenProperty =
			DependencyProperty.Register("RotateChildren", typeof(bool), typeof(C1RadialPanel), new PropertyMetadata(true, OnRotateChildrenPropertyChanged));

		private static void OnRotateChildrenPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var ctrl = d as C1RadialPanel;
			bool oldValue = (bool)e.OldValue;
			bool newValue = (bool)e.NewValue;
			if (newValue != oldValue)
				ctrl.InvalidateMeasure();
			}
		#endregion
		#endregion

		#region Constructor
		public C1RadialPanel()
		{
			// Set default values
			SetCustomDefaultValues();
		}
		#endregion
	}
}
