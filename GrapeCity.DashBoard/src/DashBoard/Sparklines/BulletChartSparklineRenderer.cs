/*
 * Draws a horizontal bullet chart in a sparkline cell, using the first value of each data series
 * of a BulletChartSparkline. Its colors are shades of the setting's base color. PaintSparkline
 * unpacks the data and its show switches. PaintHorizontalBulletChart scales each value to pixels
 * and draws the good, bad, actual and target shapes in that order, so later shapes cover earlier
 * ones. The renderer holds no fields, so serialization writes only a name element and restores
 * nothing.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml;
using FarPoint.Win;
using FarPoint.Win.Spread;
using System.Drawing.Drawing2D;

namespace GrapeCity.DashBoard.Sparklines
{
    [Serializable()]
    public class BulletChartSparklineRenderer : ISparklineRenderer, ISerializable
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="BulletChartSparklineRenderer"/> class.
		/// </summary>
        public BulletChartSparklineRenderer()
        {
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="BulletChartSparklineRenderer"/> class.
		/// </summary>
		protected BulletChartSparklineRenderer(SerializationInfo info, StreamingContext context)
        {
		}
		
		#endregion

		#region Public Methods

        /// <summary>
        /// Subtracts delta from the red, green and blue channels and clamps each to 0–255, so a
        /// negative delta lightens; (100, 150, 200) with -100 gives (200, 250, 255). The color is
        /// rebuilt from RGB only, so it comes back fully opaque.
        /// </summary>
        private Color Darker(Color color, int delta)
        {
            int r = color.R - delta;
            int g = color.G - delta;
            int b = color.B - delta;
            if (r > 255)
                r = 255;
            if (r < 0)
                r = 0;
            if (g > 255)
                g = 255;
            if (g < 0)
                g = 0;
            if (b > 255)
                b = 255;
            if (b < 0)
                b = 0;
            return Color.FromArgb(r, g, b);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        /// <summary>
        /// A largestRevenue or largestUnit of -1 means the scale comes from Extension.Max over 0
        /// and the passed values. Revenue values and unit values are scaled separately.
        /// </summary>
        private void PaintHorizontalBulletChart(Graphics g, Rectangle r, Color ColorScheme, int good, int bad, int actual, int target, int actualUnit, int targetUnit, double largestUnit = -1, double largestRevenue = -1, bool istargetShow = false, bool isActualShow = false, bool isGoodShow = false, bool isBadShow = false, bool isUnitPrinted = true)
        {
            // Any exception during scaling or drawing is swallowed, which leaves whatever was
            // already drawn.
            try
            {
                double min = 0;
                double max = largestRevenue == -1 ? Extension.Max(min, good, bad, actual, target) : largestRevenue;
                double max1 = largestUnit == -1 ? Extension.Max(min, targetUnit, actualUnit) : largestUnit;
                // This is the value per pixel: with a max of 1000 and a width of 200, each pixel
                // stands for 5, so an actual of 600 draws 120 pixels wide.
                var Dumpling = max / (r.Width);
                var Dumpling1 = max1 / (r.Width);
                var ako = actual / (Dumpling);
                var target1 = target / (Dumpling);
                var good1 = good / (Dumpling);
                var bad1 = bad / (Dumpling);
                var aku = actualUnit / Dumpling1;
                var target2 = targetUnit / Dumpling1;
                Brush brush = new SolidBrush(Darker(ColorScheme, -100));
                if (isGoodShow)
                    g.FillRectangle(brush, r.X, r.Y, Convert.ToInt32(Math.Ceiling(good1)), r.Height);
                if (isBadShow)
                {
                    brush = new SolidBrush(Darker(ColorScheme, -50));
                    g.FillRectangle(brush, r.X, r.Y, Convert.ToInt32(Math.Ceiling(bad1)), r.Height);
                }
                if (isActualShow)
                {
                    // With units printed, the top half holds the revenue bar and the bottom half
                    // holds the unit bar.
                    if (isUnitPrinted)
                    {
                        brush = new SolidBrush(Darker(ColorScheme, 0));
                        g.FillRectangle(brush, r.X, r.Y, Convert.ToInt32(Math.Ceiling(ako)), (r.Height) / 2);
                        brush = new SolidBrush(Darker(ColorScheme, -50));
                        g.FillRectangle(brush, r.X, r.Y + (r.Height) / 2, Convert.ToInt32(Math.Ceiling(aku)), (r.Height) / 2);
                    }
                    else
                    {
                        brush = new SolidBrush(Darker(ColorScheme, 0));
                        // Without units, the half-height bar is centered vertically: for a height
                        // of 20 it starts 5 pixels down and is 10 high.
                        g.FillRectangle(brush, r.X, Convert.ToInt32(r.Y + (r.Height - r.Height / 2) / 2.0), Convert.ToInt32(Math.Ceiling(ako)), (r.Height) / 2);
                    }
                }
                if (istargetShow)
                {
                    if (isUnitPrinted)
                    {
                        brush = new SolidBrush(Darker(ColorScheme, 100));
                        // Target markers are 3 pixels wide and start 5 pixels to the left of the
                        // scaled target position.
                        g.FillRectangle(brush, r.X + Convert.ToInt32(Math.Ceiling(target1)) - 5, r.Y, 3, r.Height / 2);
                        g.FillRectangle(brush, r.X + Convert.ToInt32(Math.Ceiling(target2)) - 5, r.Y + r.Height / 2, 3, r.Height / 2);
                    }
                    else
                    {
                        brush = new SolidBrush(Darker(ColorScheme, 100));
                        g.FillRectangle(brush, r.X + Convert.ToInt32(Math.Ceiling(target1)) - 5, r.Y, 3, r.Height);
                    }
                }
            }
            catch (Exception)
            {}
        }
        /// <summary>
		/// Paints the sparkline.
		/// </summary>
		/// <param name="g">The g.</param>
		/// <param name="rectangle">The rectangle.</param>
		/// <param name="sparkline">The sparkline.</param>
        public void PaintSparkline(Graphics g, Rectangle rectangle, FarPoint.Win.Spread.Sparkline sparkline)
        {
            // Only element 0 of each series is used. The max values are passed as doubles, so a -1
            // in the data selects automatic scaling.
            var mSetting = (BulletChartSparklineSetting)sparkline.Setting;
            var data = sparkline.Data as BulletChartSparkline;
            PaintHorizontalBulletChart(g, rectangle, mSetting.Color, Convert.ToInt32(data.Good.GetValue(0)), Convert.ToInt32(data.Bad.GetValue(0)), Convert.ToInt32(data.Actual.GetValue(0)), Convert.ToInt32(data.Target.GetValue(0)), Convert.ToInt32(data.ActualUnit.GetValue(0)), Convert.ToInt32(data.TargetUnit.GetValue(0)), Convert.ToDouble(data.MaxUnit.GetValue(0)), Convert.ToDouble(data.MaxRevenue.GetValue(0)), data.IsTargetShow, data.IsActaulShow, data.IsGoodShow, data.IsBadShow, data.IsUnitPrinted);
        }
        /// <summary>
        /// Serializes the specified (text) writer.
        /// </summary>
        /// <param name="w">The w.</param>
        /// <returns></returns>
        public bool Serialize(XmlTextWriter w)
		{
			Serializer.SerializeString("BulletChartSparklineRenderer", "Name", w);
			return true;
        }

        /// <summary>
        /// Nothing is read back, which matches the single name string that Serialize writes.
        /// </summary>
        public bool Deserialize(XmlNodeReader r)
        {            
			return true;
		}
		
		#endregion
	}
}
