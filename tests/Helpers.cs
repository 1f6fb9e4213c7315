using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FarPoint.Win.Spread;

// Windows Forms and its drawing under Mono are not safe across threads: the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Spread.Tests
{
    /// <summary>Opens a sample as the explorer does and reaches its controls by field name.</summary>
    internal static class Helpers
    {
        public static T Open<T>() where T : Control, new()
        {
            var sample = new T();
            sample.CreateControl();
            return sample;
        }

        public static T Field<T>(object owner, string name)
            => (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

        /// <summary>Once a dialog of the type is shown (modally, by the code a test runs next), acts on it; it is closed after.</summary>
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Dispose();
                try { act(form); }
                finally { if (form.Visible) form.Close(); }
            };
            timer.Start();
        }

        /// <summary>Where the grid draws a cell of a sheet.</summary>
        public static Rectangle Bounds(FpSpread spread, int row, int column, SheetView sheet = null)
            => (Rectangle)typeof(FpSpread).GetMethod("CellBounds", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(spread, new object[] { sheet ?? spread.ActiveSheet, row, column });

        /// <summary>Runs one of a control's mouse handlers (OnMouseDown, OnMouseMove, OnMouseUp) at a point, the left button held.</summary>
        public static void Mouse(Control control, string handler, Point at)
            => typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });

        /// <summary>A key pressed on a control, as its OnKeyDown hands it on.</summary>
        public static void Key(Control control, Keys key)
            => typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new KeyEventArgs(key) });

        /// <summary>A press, a move and a let-go of the left button, from one point to another.</summary>
        public static void Drag(Control control, Point from, Point to)
        {
            Mouse(control, "OnMouseDown", from);
            Mouse(control, "OnMouseMove", to);
            Mouse(control, "OnMouseUp", to);
        }

        /// <summary>A click on a cell of the active sheet.</summary>
        public static void Click(FpSpread spread, int row, int column)
        {
            var at = Center(Bounds(spread, row, column));
            Drag(spread, at, at);
        }

        /// <summary>What the grid paints for a cell of the active sheet, as PNG bytes: equal bytes, equal drawing.</summary>
        public static byte[] Painted(FpSpread spread, int row, int column)
        {
            var r = Bounds(spread, row, column);
            using (var bitmap = new Bitmap(r.Right, r.Bottom))
            using (var g = Graphics.FromImage(bitmap))
            using (var png = new System.IO.MemoryStream())
            {
                typeof(FpSpread).GetMethod("PaintCell", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(spread, new object[] { g, spread.ActiveSheet, row, column, new System.Collections.Generic.HashSet<(int, int)>(), Pens.LightGray });
                bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                return png.ToArray();
            }
        }

        public static Point Center(Rectangle r) => new Point(r.X + r.Width / 2, r.Y + r.Height / 2);

        public static SheetView Sheet(Control sample, string spreadField = "fpSpread", int index = 0)
            => Field<FpSpread>(sample, spreadField).Sheets[index];
    }
}
