using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.DrawingSpace;

namespace Spread.FloatingObjects
{
    /// <summary>
    /// Floating button drawn by Spread through ControlPaint; the picture is clipped to the grid
    /// area it is given.
    /// </summary>
    public class SpreadButton : Button, IEmbeddedControlSupport
    {
        public virtual Moving CanMove { get; set; }
        public virtual Sizing CanSize { get; set; }

        public void ControlPaint(Graphics g,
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
            r = new Rectangle(r.X, r.Y, Width, Height);
            // Size comes from the control's own Width and Height, so anything past r is cut off by
            // the clip.
            g.FillRectangle(new SolidBrush(BackColor), r);
            // The button face is drawn over the fill, and the caption on the face.
            System.Windows.Forms.ControlPaint.DrawButton(g, r, ButtonState.All);
            g.DrawString(Text, Font, new SolidBrush(ForeColor.IsEmpty ? Color.Black : ForeColor), r.X, r.Y);

            // and restore the old clip region.
            g.SetClip(oldClip, CombineMode.Replace);
        }

        public virtual ChildActivationPolicy ActivationPolicy { get; set; } = ChildActivationPolicy.Deactivate;
    }
}
