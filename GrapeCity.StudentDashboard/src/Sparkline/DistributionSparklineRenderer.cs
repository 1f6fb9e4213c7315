/*
 * Paints a distribution sparkline as a thin grey line across the middle of the cell. It draws one
 * dot per value of the first data set, placed by score and coloured by band.
 */
using System;
using System.Drawing;
using FarPoint.Win.Spread;

namespace GrapeCity.StudentDashboard.Sparkline
{
    /// <summary>Draws the first set's scores (0 to 100) as dots along a line, red below 60 and green from 90.</summary>
    public class DistributionSparklineRenderer : ISparklineRenderer
    {
        public void PaintSparkline(Graphics g, Rectangle rectangle, FarPoint.Win.Spread.Sparkline sparkline)
        {
            var data = (DistributionSparkline)sparkline.Data;
            // A five percent margin on each side, so in a 200-wide cell the line starts at X+10
            // and runs 180 pixels.
            float left = rectangle.X + 0.05f * rectangle.Width;
            float width = 0.9f * rectangle.Width;
            float y = rectangle.Y + rectangle.Height / 2f;
            // Dots are 8 pixels at most, and a third of the height in short cells.
            float size = Math.Min(8, rectangle.Height / 3f);
            g.FillRectangle(Brushes.LightGray, left, y, width, 1);
            for (int i = 0; i < data.First.Count; i++)
            {
                double score = Convert.ToDouble(data.First.GetValue(i));
                // The colour uses the raw score, and orange covers 60 up to 90.
                Brush brush = score < 60 ? Brushes.Red : score < 90 ? Brushes.Orange : Brushes.Green;
                // Position is clamped to 0 to 100, so a score of 120 draws at the right end. In
                // the 200-wide cell, 75 gives x = X+10+135 = X+145.
                float x = left + (float)(Math.Max(0, Math.Min(100, score)) / 100) * width;
                g.FillEllipse(brush, x - size / 2, y - size / 2, size, size);
            }
        }
    }
}
