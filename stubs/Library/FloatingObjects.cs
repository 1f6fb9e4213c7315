// Stand-in for the spreadsheet control library (not to be had here): controls that float over the sheet. A control
// added to the spread that supports embedding is not shown as a window; the grid draws it through its own
// ControlPaint, clipped to the cells' area, with its Text as the value; a click on it selects it.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win.Spread.DrawingSpace;

namespace FarPoint.Win.Spread.DrawingSpace
{
    public enum Moving { None }
    public enum Sizing { None }
    public enum ChildActivationPolicy { Deactivate }

    public interface IEmbeddedControlSupport
    {
        Moving CanMove { get; set; }
        Sizing CanSize { get; set; }
        ChildActivationPolicy ActivationPolicy { get; set; }
        void ControlPaint(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor);
    }
}

namespace FarPoint.Win.Spread
{
    public partial class FpSpread
    {
        private Control selectedFloating;

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is IEmbeddedControlSupport) e.Control.Visible = false;
        }

        /// <summary>A click on a floating control selects it; another click on it lets it go.</summary>
        private void SelectFloating(MouseEventArgs e)
        {
            var hit = Controls.Cast<Control>().LastOrDefault(c => c is IEmbeddedControlSupport && c.Bounds.Contains(e.Location));
            if (hit == null) return;
            selectedFloating = hit == selectedFloating ? null : hit;
            Invalidate();
        }

        /// <summary>Draws each floating control over the cells, below the headers.</summary>
        private void PaintFloatingObjects(Graphics g, SheetView sheet)
        {
            var cells = Rectangle.FromLTRB(sheet.RowHeader.Visible ? sheet.RowHeader.Size : 0, sheet.ColumnHeader.Visible ? sheet.ColumnHeader.Size : 0, Width, Height);
            foreach (Control control in Controls)
                if (control is IEmbeddedControlSupport floating)
                {
                    var r = Rectangle.Intersect(control.Bounds, cells);
                    if (r.IsEmpty) continue;
                    var appearance = new Appearance { BackColor = control.BackColor, ForeColor = control.ForeColor, Font = control.Font };
                    floating.ControlPaint(g, r, appearance, control.Text, control == selectedFloating, false, 1f);
                }
        }
    }
}
