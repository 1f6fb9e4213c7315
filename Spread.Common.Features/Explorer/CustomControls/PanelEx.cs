/*
 * A panel that draws a one-pixel rectangle along its edges in BorderColor while ShowBorder is
 * true, and repaints itself when either property changes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Spread.Common.Features.Explorer.CustomControls
{
    [System.ComponentModel.DesignerCategory("Code")]
    public class PanelEx : Panel
    {
        private bool _ShowBorder = true;
        public bool ShowBorder
        {
            get { return _ShowBorder; }
            set
            {
                _ShowBorder = value;
                Invalidate();
            }
        }

        private Color _BorderColor = Color.FromArgb(221, 221, 221);
        public Color BorderColor
        {
            get { return _BorderColor; }
            set
            {
                // Only a real change triggers a repaint, so setting the same color again costs
                // nothing.
                if (_BorderColor != value)
                {
                    _BorderColor = value;
                    Invalidate();
                }
            }
        }

        public PanelEx()
        {
            // UserPaint routes painting to OnPaint, and ResizeRedraw repaints the whole control on
            // resize so the border follows the new size. AllPaintingInWmPaint and DoubleBuffer
            // draw off screen to avoid flicker.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (ShowBorder)
            {
                // A one-pixel pen covers width+1 by height+1 pixels, so subtracting one keeps the
                // right and bottom edges inside the control; on a 100x50 panel the border spans
                // pixels 0..99 by 0..49.
                Rectangle rectangle = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
                e.Graphics.DrawRectangle(new Pen(BorderColor), rectangle);
            }
        }
    }
}
