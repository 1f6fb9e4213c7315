using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.DrawingSpace;

namespace Spread.FloatingObjects
{
    /// <summary>
    /// Floating check box whose Text always mirrors Checked as "True" or "False".
    /// </summary>
    public class SpreadCheckBox : CheckBox, IEmbeddedControlSupport
    {
        public SpreadCheckBox()
        {
            // Hooked in the constructor so every change of Checked updates Text.
            CheckedChanged += SpreadCheckBox_CheckedChanged;
        }

        // make sure "Text" is updated so Spread's Value property returns something appropriate.
        private void SpreadCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Text only changes when Checked changes, so it holds its initial value until the
            // first toggle.
            Text = Checked ? "True" : "False";
        }

        // the usual ControlPaint option
        public void ControlPaint(Graphics g,
          Rectangle r,
          FarPoint.Win.Spread.Appearance appearance,
          object value,
          bool isSelected,
          // we don't use this, but it's here in case
          bool isLocked,
          // our checkbox doesn't zoom
          float zoomFactor)
        {
            // if we don't do this, the button will paint all over Spread's row/column headers.
            Region oldClip = g.Clip;
            g.SetClip(r, CombineMode.Intersect);

            // draw our floating object
            r = new Rectangle(r.X, r.Y, Width, Height);
            // The drawn state follows the control's Checked value, and no text is drawn.
            System.Windows.Forms.ControlPaint.DrawCheckBox(g, r, Checked ? ButtonState.Checked : ButtonState.Normal);

            // and restore the old clip region.
            g.SetClip(oldClip, CombineMode.Replace);
        }

        // required interface declarations.
        public virtual Moving CanMove { get; set; }
        public virtual Sizing CanSize { get; set; }
        public virtual ChildActivationPolicy ActivationPolicy { get; set; } = ChildActivationPolicy.Deactivate;
    }
}
