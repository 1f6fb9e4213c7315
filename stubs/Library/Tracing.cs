// Stand-in for the spreadsheet control library (not to be had here): trace arrows between a cell and the cells
// its formula references (precedents) or whose formulas reference it (dependents).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace FarPoint.Win.Spread
{
    public partial class SheetView
    {
        internal readonly List<(int, int, int, int)> dependentArrows = new List<(int, int, int, int)>();
        internal readonly List<(int, int, int, int)> precedentArrows = new List<(int, int, int, int)>();
    }

    public partial class FpSpread
    {
        public void ShowDependents(int sheetIndex, int row, int column)
        {
            var sheet = Sheets[sheetIndex];
            foreach (var d in sheet.Dependents(row, column))
                if (d.Sheet == sheet) sheet.dependentArrows.Add((row, column, d.Row, d.Column));
            Invalidate();
        }

        public void ShowPrecedents(int sheetIndex, int row, int column)
        {
            var sheet = Sheets[sheetIndex];
            foreach (var p in sheet.Precedents(row, column))
                if (p.Sheet == sheet) sheet.precedentArrows.Add((p.Row, p.Column, row, column));
            Invalidate();
        }

        public void HideDependents(int sheetIndex) { Sheets[sheetIndex].dependentArrows.Clear(); Invalidate(); }
        public void HidePrecedents(int sheetIndex) { Sheets[sheetIndex].precedentArrows.Clear(); Invalidate(); }

        /// <summary>Blue arrows from the centre of one cell to the centre of another, a dot where each starts.</summary>
        private void PaintArrows(Graphics g, SheetView sheet)
        {
            using (var pen = new Pen(Color.Blue, 1.5f) { CustomEndCap = new AdjustableArrowCap(4, 5) })
                foreach (var (r1, c1, r2, c2) in sheet.dependentArrows.Concat(sheet.precedentArrows))
                {
                    var a = CellBounds(sheet, r1, c1);
                    var b = CellBounds(sheet, r2, c2);
                    var from = new Point(a.X + a.Width / 2, a.Y + a.Height / 2);
                    g.FillEllipse(Brushes.Blue, from.X - 3, from.Y - 3, 6, 6);
                    g.DrawLine(pen, from, new Point(b.X + b.Width / 2, b.Y + b.Height / 2));
                }
        }
    }
}
