/*
 * Draws a radio button as a Spread floating object: ControlPaint narrows the clip to the given
 * rectangle, draws the circle at its top-left corner and the caption to its right, then puts back
 * the saved clip.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.DrawingSpace;

namespace Spread.FloatingObjects
{
    public class SpreadRadioButton : RadioButton, IEmbeddedControlSupport
    {
        public virtual Moving CanMove { get; set; }
        public virtual Sizing CanSize { get; set; }

        public void ControlPaint(
          Graphics g,
          Rectangle r,
          FarPoint.Win.Spread.Appearance appearance,
          object value,
          bool isSelected,
          bool isLocked,
          float zoomFactor)
        {
            // if we don't do this, the button will paint all over Spread's row/column headers.
            Region oldClip = g.Clip;
            g.SetClip(r, CombineMode.Intersect);

            // draw our floating object
            r = new Rectangle(r.X, r.Y, Math.Min(Width, 12), Math.Min(Height, 16));
            // The circle's box is capped at 12 by 16, so a 100 by 30 control still gets a 12 by 16
            // box; the drawn state follows Checked.
            System.Windows.Forms.ControlPaint.DrawRadioButton(g, r, Checked ? ButtonState.Checked : ButtonState.Normal);
            // The caption starts right after the circle's box, and an empty ForeColor falls back
            // to black.
            g.DrawString(Text, Font, new SolidBrush(ForeColor.IsEmpty ? Color.Black : ForeColor), r.X + r.Width, r.Y);

            // and restore the old clip region.
            g.SetClip(oldClip, CombineMode.Replace);

        }

        public virtual ChildActivationPolicy ActivationPolicy { get; set; } = ChildActivationPolicy.Deactivate;
    }
}
