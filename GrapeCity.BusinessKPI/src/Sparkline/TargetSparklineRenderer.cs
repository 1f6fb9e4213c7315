namespace GrapeCity.BusinessKPI.Sparkline
{
    using System;
    using System.Drawing;
    using FarPoint.Win.Spread;

    /// <summary>
    /// Draws a KPI's actual as a share of its target: a bar on a grey track, green when the
    /// target is met and orange below it, with the share written on it.
    /// </summary>
    public class TargetSparklineRenderer : ISparklineRenderer
    {
        private readonly int maximumPercent;

        /// <summary>The track's full width stands for maximumPercent percent of the target.</summary>
        public TargetSparklineRenderer(int maximumPercent)
        {
            this.maximumPercent = maximumPercent;
        }

        /// <summary>
        /// The actual as a percentage of the target, e.g. 45 of 50 gives 90. A missing or zero
        /// target gives null: nothing is drawn.
        /// </summary>
        private static double? Percent(object actual, object target)
        {
            double a, t;
            if (!double.TryParse(Convert.ToString(actual), out a) || !double.TryParse(Convert.ToString(target), out t) || t == 0)
                return null;
            return a * 100 / t;
        }

        public void PaintSparkline(Graphics g, Rectangle rectangle, FarPoint.Win.Spread.Sparkline sparkline)
        {
            TargetSparkline data = sparkline.Data as TargetSparkline;
            double? percent = data == null ? null : Percent(data.Actual.GetValue(0), data.Target.GetValue(0));
            if (percent == null)
                return;
            Rectangle track = Rectangle.Inflate(rectangle, -3, -5);
            g.FillRectangle(Brushes.Gainsboro, track);
            // The bar stops at the track's end; a share below zero draws no bar.
            float width = (float)(track.Width * Math.Max(0, Math.Min(percent.Value, maximumPercent)) / maximumPercent);
            using (Brush brush = new SolidBrush(percent.Value >= 100 ? Color.FromArgb(0, 176, 80) : Color.Orange))
                g.FillRectangle(brush, track.X, track.Y, width, track.Height);
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                g.DrawString(string.Format("{0:0}%", percent.Value), SystemFonts.DefaultFont, Brushes.Black, track, format);
        }
    }
}
