/*
 * Paints a text box as a Spread floating object: the rectangle is filled with BackColor and Text
 * is drawn at its top-left corner, all inside a narrowed clip that is put back afterward.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.DrawingSpace;

namespace Spread.FloatingObjects
{
    public class SpreadTextBox : TextBox, IEmbeddedControlSupport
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
            Region oldClip = g.Clip;
            g.SetClip(r, CombineMode.Intersect);

            // Unlike the other controls here, the fill covers the whole rectangle r, not the
            // control's own Width and Height.
            g.FillRectangle(new SolidBrush(BackColor), r);
            g.DrawString(Text, Font, new SolidBrush(ForeColor), r.X, r.Y);

            g.SetClip(oldClip, CombineMode.Replace);

        }

        public virtual ChildActivationPolicy ActivationPolicy { get; set; } = ChildActivationPolicy.Deactivate;
    }
}
