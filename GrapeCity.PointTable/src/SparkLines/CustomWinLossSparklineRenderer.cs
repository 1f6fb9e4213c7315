/*
 * Draws one column per integer in the array given at construction and ignores the sparkline passed
 * to PaintSparkline. Positive values go in the upper half, negative values in the lower half and
 * zero across the middle, each column Height/2 tall.
 */
namespace GrapeCity.PointTable.SparkLines
{
    using FarPoint.Win.Spread;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    internal class CustomWinLossSparklineRenderer : ExcelBaseSparkLineRenderer
    {
        private int[] data;
        private Color colWin;
        private Color colLoss;
        private Color colDraw;

        public CustomWinLossSparklineRenderer(int[] data, Color colorWin, Color colorLoss, Color colorDraw)
        {
            this.data = data;
            this.colLoss = colorLoss;
            this.colDraw = colorDraw;
            this.colWin = colorWin;
        }

        public override void PaintSparkline(Graphics g, Rectangle r, Sparkline sparkline)
        {
            // Column width is (Width-8)/count minus 1, and each step adds width plus 2; for width
            // 48 and 4 values, columns are 9 wide at offsets 2, 13, 24 and 35. An empty array
            // draws nothing.
            float left = ((r.Width - 8) / ((float) this.data.Length)) - 1f;
            float num2 = 2f;
            foreach (int num3 in this.data)
            {
                try
                {
                    Brush brush = new SolidBrush(this.colWin);
                    if (num3 > 0)
                    {
                        g.FillRectangle(brush, r.X + num2, (float) (r.Y + 2), left, (float) (r.Height / 2));
                    }
                    else if (num3 < 0)
                    {
                        brush = new SolidBrush(this.colLoss);
                        // Losses start 2 pixels above the midline, and draws start at a quarter of
                        // the height, which centres a draw column.
                        g.FillRectangle(brush, r.X + num2, (float) ((r.Y + (r.Height / 2)) - 2), left, (float) (r.Height / 2));
                    }
                    else
                    {
                        brush = new SolidBrush(this.colDraw);
                        g.FillRectangle(brush, r.X + num2, (float) (r.Y + (r.Height / 4)), left, (float) (r.Height / 2));
                    }
                    num2 += left + 2f;
                }
                catch
                {
                }
            }
        }
    }
}
