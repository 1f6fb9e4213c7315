/*
 * Draws a trend marker in a cell by comparing two whole numbers read as cell text: the data cell
 * and the cell to its right in the same row. A larger right value gives an upward triangle and a
 * smaller one gives a downward triangle. Equal values, text that won't parse and any other failure
 * inside the try give a short flat bar. All three colors are fixed at construction.
 */
namespace GrapeCity.PointTable.SparkLines
{
    using FarPoint.Win.Spread;
    using FarPoint.Win.Spread.Chart;
    using FarPoint.Win.Spread.Model;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    internal class CustomUpDownSparkline : ExcelBaseSparkLineRenderer
    {
        private Color colUp;
        private Color colDowm;
        private Color colNoChange;

        public CustomUpDownSparkline(Color colorUp, Color colorDown, Color colorNoChange)
        {
            this.colUp = colorUp;
            this.colDowm = colorDown;
            this.colNoChange = colorNoChange;
        }

        public override void PaintSparkline(Graphics g, Rectangle r, Sparkline sparkline)
        {
            CellRangeSegmentData sparkLineData = sparkline.Data.GetSparkLineData() as CellRangeSegmentData;
            SheetView sheetView = sparkLineData.SheetView;
            int column = sparkLineData.Column;
            FillMode fillmode = FillMode.Winding;
            try
            {
                // Convert.ToInt32 throws on empty or non-integer text such as "1.5", which lands
                // in the catch and draws the flat bar.
                int num3 = Convert.ToInt32(sheetView.Cells[sparkLineData.Row, column].Text);
                int num4 = Convert.ToInt32(sheetView.Cells[sparkLineData.Row, column + 1].Text);
                if (num4 > num3)
                {
                    Brush brush = new SolidBrush(this.colUp);
                    // The apex sits at the horizontal centre, Height/8 below the top, and the base
                    // lies at three quarters of the height from X+Width/8 to X+Width-Width/4, all
                    // by integer division. For a 40 by 16 cell, the apex is at (X+20, Y+2) and the
                    // base runs from X+5 to X+30 at Y+12.
                    PointF[] points = new PointF[] { new PointF((float) (r.X + (r.Width / 2)), (float) (r.Y + (r.Height / 8))), new PointF((float) (r.X + (r.Width / 8)), (float) ((r.Y + r.Height) - (r.Height / 4))), new PointF((float) ((r.X + r.Width) - (r.Width / 4)), (float) ((r.Y + r.Height) - (r.Height / 4))) };
                    g.FillPolygon(brush, points, fillmode);
                }
                else if (num4 < num3)
                {
                    Brush brush2 = new SolidBrush(this.colDowm);
                    // This mirrors the up triangle: the point sits at three quarters of the height
                    // and the flat edge at Height/8.
                    PointF[] tfArray2 = new PointF[] { new PointF((float) (r.X + (r.Width / 2)), (float) ((r.Y + r.Height) - (r.Height / 4))), new PointF((float) (r.X + (r.Width / 8)), (float) (r.Y + (r.Height / 8))), new PointF((float) ((r.X + r.Width) - (r.Width / 4)), (float) (r.Y + (r.Height / 8))) };
                    g.FillPolygon(brush2, tfArray2, fillmode);
                }
                else
                {
                    Brush brush3 = new SolidBrush(this.colNoChange);
                    // The bar spans X+Width/4 to X+Width-Width/4 and runs down from Y+Height/2+2
                    // to Y+Height-Height/2+4. Height 16 gives a bar 2 pixels tall; height 17 gives
                    // 3 pixels because the two halves round differently.
                    PointF[] tfArray3 = new PointF[] { new PointF((float) (r.X + (r.Width / 4)), (float) ((r.Y + (r.Height / 2)) + 2)), new PointF((float) ((r.X + r.Width) - (r.Width / 4)), (float) ((r.Y + (r.Height / 2)) + 2)), new PointF((float) (r.X + (r.Width - (r.Width / 4))), (float) (((r.Y + r.Height) - (r.Height / 2)) + 4)), new PointF((float) (r.X + (r.Width / 4)), (float) (((r.Y + r.Height) - (r.Height / 2)) + 4)) };
                    g.FillPolygon(brush3, tfArray3, fillmode);
                }
            }
            catch
            {
                Brush brush4 = new SolidBrush(this.colNoChange);
                PointF[] tfArray4 = new PointF[] { new PointF((float) (r.X + (r.Width / 4)), (float) ((r.Y + (r.Height / 2)) + 2)), new PointF((float) ((r.X + r.Width) - (r.Width / 4)), (float) ((r.Y + (r.Height / 2)) + 2)), new PointF((float) (r.X + (r.Width - (r.Width / 4))), (float) (((r.Y + r.Height) - (r.Height / 2)) + 4)), new PointF((float) (r.X + (r.Width / 4)), (float) (((r.Y + r.Height) - (r.Height / 2)) + 4)) };
                g.FillPolygon(brush4, tfArray4, fillmode);
            }
        }
    }
}
