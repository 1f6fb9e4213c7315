using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.DrawingSpace;

namespace Spread.FloatingObjects
{
    /// <summary>
    /// Floating combo box with three fixed items; Text follows the selected item.
    /// </summary>
    public class SpreadComboBox : ComboBox, IEmbeddedControlSupport
    {
        public SpreadComboBox()
        {
            SelectedIndexChanged += SpreadComboBox_SelectedIndexChanged;

            // Items are added after the handler is hooked, but adding items does not select one.
            Items.AddRange(new object[] { "One", "Two", "Three" });
        }

        // make sure "Text" is updated so Spread's Value property returns something appropriate.
        private void SpreadComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when the selection is cleared (index -1); Text is then
            // emptied.
            Text = SelectedItem?.ToString() ?? string.Empty;
        }

        // the usual ControlPaint option
        public void ControlPaint(Graphics g,
          Rectangle r,
          FarPoint.Win.Spread.Appearance appearance,
          object value,
          bool isSelected,
          // we don't use this, but it's here in case
          bool isLocked,
          float zoomFactor)
        {
            // if we don't do this, the button will paint all over Spread's row/column headers.
            Region oldClip = g.Clip;
            g.SetClip(r, CombineMode.Intersect);

            // draw our floating object
            r = new Rectangle(r.X, r.Y, Width, Height);
            g.FillRectangle(new SolidBrush(BackColor), r);
            g.DrawString(Text, Font, new SolidBrush(ForeColor.IsEmpty ? Color.Black : ForeColor), r.X, r.Y);

            // not completely necessary to get the arrow right, but gives a nice effect.
            r.X = r.X + r.Width - SystemInformation.CaptionButtonSize.Width / 2;
            r.Width = SystemInformation.CaptionButtonSize.Width / 2;

            // Always drawn in the normal state, whatever the control's state.
            System.Windows.Forms.ControlPaint.DrawComboButton(g, r, ButtonState.Normal);

            // and restore the old clip region.
            g.SetClip(oldClip, CombineMode.Replace);
        }

        // required interface declarations.
        public virtual Moving CanMove { get; set; }
        public virtual Sizing CanSize { get; set; }
        public virtual ChildActivationPolicy ActivationPolicy { get; set; } = ChildActivationPolicy.Deactivate;
    }
}
