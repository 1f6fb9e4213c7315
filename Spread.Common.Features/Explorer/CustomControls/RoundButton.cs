/*
 * A button whose visible and clickable area is clipped to a rounded rectangle on every paint, and
 * which shows the hand cursor while the mouse is over it. OnPaint builds the outline with
 * GetRoundPath from the current size and CornerRadius, then assigns it to Region.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Spread.Common.Features.Explorer.CustomControls
{
    public class RoundButton : Button
    {
        private int cornerRadius = 1;

        /// <summary>
        /// The radius of the rounded corner.
        /// </summary>
        public int CornerRadius
        {
            get { return cornerRadius; }
            set
            {
                cornerRadius = value;
                // Refresh repaints at once, which rebuilds the Region with the new radius.
                this.Refresh();
            }
        }

        public Cursor OldCursor { get; private set; }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Saves the current cursor before switching to the hand, so OnMouseLeave can restore
            // it.
            OldCursor = this.Cursor;
            base.OnMouseEnter(e);
            this.Cursor = Cursors.Hand;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.Cursor = OldCursor;
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // At zero or below no new Region is assigned, so a region set by an earlier paint
            // stays in place.
            if (cornerRadius > 0)
            {
                RectangleF rectangleF = new RectangleF(0.0f, 0.0f, (float)this.Width, (float)this.Height);
                GraphicsPath roundPath = GetRoundPath(rectangleF, CornerRadius);

                this.Region = new Region(roundPath);
            }
        }

        /// <summary>
        /// Create a round rectangle path.
        /// </summary>
        private GraphicsPath GetRoundPath(RectangleF Rect, int radius)
        {
            // Each arc's bounding box is radius wide, so the curve itself has radius r, and the
            // straight edges start and end r in from each corner to meet the arcs. For a 100x40
            // button with radius 20, the top-left arc fills the box 0..20 by 0..20 and the top
            // edge runs from x=10 to x=90.
            float r = radius / 2f;
            GraphicsPath roundPath = new GraphicsPath();
            // Arcs go clockwise from the top-left corner (180° to 270°), then top-right,
            // bottom-right and bottom-left, each sweeping 90°.
            roundPath.AddArc(Rect.X, Rect.Y, radius, radius, 180, 90);
            roundPath.AddLine(Rect.X + r, Rect.Y, Rect.Width - r, Rect.Y);
            roundPath.AddArc(Rect.X + Rect.Width - radius, Rect.Y, radius, radius, 270, 90);
            roundPath.AddLine(Rect.Width, Rect.Y + r, Rect.Width, Rect.Height - r);
            roundPath.AddArc(Rect.X + Rect.Width - radius, Rect.Y + Rect.Height - radius, radius, radius, 0, 90);
            roundPath.AddLine(Rect.Width - r, Rect.Height, Rect.X + r, Rect.Height);
            roundPath.AddArc(Rect.X, Rect.Y + Rect.Height - radius, radius, radius, 90, 90);
            roundPath.AddLine(Rect.X, Rect.Height - r, Rect.X, Rect.Y + r);
            roundPath.CloseFigure();
            return roundPath;
        }

    }
}
