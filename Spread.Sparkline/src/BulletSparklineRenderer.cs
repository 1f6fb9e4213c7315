/*
 * Draws a bullet-chart sparkline inside a spreadsheet cell. PaintSparkline reads the first value
 * of six data series and the orientation, colour and tick spacing from the sparkline's setting. It
 * insets the cell rectangle, then passes everything to the horizontal or the vertical painter.
 * Each painter fills rectangles in a fixed order (background, good and bad bands, measure,
 * forecast, target, ticks), so later shapes cover earlier ones. Every length is scaled by value
 * divided by max. Darker derives the band shades from the scheme colour, and serialization stores
 * only the type name.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using FarPoint.Win;
using static FarPoint.Win.Serializer;
using FarPoint.Win.Spread;

namespace Spread.Sparkline
{
    public class BulletSparklineRenderer : ISparklineRenderer, ISerializable
    {
        public BulletSparklineRenderer()
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        public void PaintSparkline(Graphics g, Rectangle rectangle, FarPoint.Win.Spread.Sparkline sparkline)
        {
            // These casts assume the sparkline carries BulletSparkline data and a
            // BulletSparklineSetting; any other type throws InvalidCastException.
            var data = (BulletSparkline)sparkline.Data;

            // Only the first value of each series is used, and Convert.ToInt32 rounds fractions to
            // the nearest integer with ties to even, so 2.5 becomes 2.
            var measure = Convert.ToInt32(data.Measure.GetValue(0));
            var target = Convert.ToInt32(data.Target.GetValue(0));
            var forecast = Convert.ToInt32(data.Forecast.GetValue(0));
            var good = Convert.ToInt32(data.Good.GetValue(0));
            var bad = Convert.ToInt32(data.Bad.GetValue(0));
            var max = Convert.ToInt32(data.Max.GetValue(0));

            var setting = (BulletSparklineSetting)sparkline.Setting;

            Color colorScheme = setting.ColorScheme;
            double tickUnit = setting.TickUnit;

            // Leaves a 5% margin left and right and 20% above and below; for a 100x50 cell at the
            // origin the plot area is x=5, y=10, 90 wide and 30 tall.
            var rect = new RectangleF(rectangle.X + rectangle.Width * 0.05f, rectangle.Y + rectangle.Height * 0.2f, rectangle.Width * 0.9f, rectangle.Height * 0.6f);
            if (setting.Vertical)
            {
                PaintVerticalSparkline(g, rect, colorScheme, tickUnit, measure, target, max, good, bad, forecast);
            }
            else
            {
                PaintHorizontalSparkline(g, rect, colorScheme, tickUnit, measure, target, max, good, bad, forecast);
            }
        }

        /// <summary>
        /// Bars start at the left edge and grow rightward in proportion to value/max.
        /// </summary>
        private void PaintHorizontalSparkline(Graphics g, RectangleF rectangle, Color colorScheme, double tickUnit, int measure, int target, int max, int good, int bad, int forecast)
        {
            // Background
            using (var brush = new SolidBrush(colorScheme))
            {
                g.FillRectangle(brush, rectangle);
            }

            // Good
            using (var brush = new SolidBrush(Darker(colorScheme, -15)))
            {
                // With good 60, max 100 and width 90, the good band is 54 wide.
                g.FillRectangle(brush, rectangle.X, rectangle.Y, (float)good / max * rectangle.Width, rectangle.Height);
            }

            // Bad
            using (var brush = new SolidBrush(Darker(colorScheme, -30)))
            {
                // Painted after the good band, so it covers the good band from the left edge up to
                // bad/max of the width.
                g.FillRectangle(brush, rectangle.X, rectangle.Y, (float)bad / max * rectangle.Width, rectangle.Height);
            }

            // Measure
            // The measure bar switches from black to a dark red once it passes the good threshold.
            using (var color = new SolidBrush(measure > good ? Color.FromArgb(135, 44, 65) : Color.Black))
            {
                g.FillRectangle(color, rectangle.X, rectangle.Y + rectangle.Height * 0.35f, (float)measure / max * rectangle.Width, rectangle.Height * 0.3f);
            }

            // Forecast
            using (var brush = new SolidBrush(Color.CadetBlue))
            {
                g.FillRectangle(brush, rectangle.X, rectangle.Y + rectangle.Height * 0.45f, (float)forecast / max * rectangle.Width, rectangle.Height * 0.1f);
            }

            // Target
            using (var brush = new SolidBrush(Color.Red))
            {
                // The marker's x is proportional to target; target 80 with max 100 and width 90
                // puts it 72 from the left, at most 2 wide.
                g.FillRectangle(brush, rectangle.X + target * rectangle.Width / max, rectangle.Y, Math.Min(2, 0.01f * rectangle.Width), rectangle.Height);
            }

            // Tick
            if (tickUnit != 0d)
            {
                using (var brush = new SolidBrush(Color.Black))
                {
                    // Ticks run from 0 up to and including max; tickUnit 25 with max 100 gives
                    // five ticks at 0, 25, 50, 75 and 100.
                    for (double i = 0; i <= max; i += tickUnit)
                    {
                        g.FillRectangle(brush, rectangle.X + (float)i * rectangle.Width / max, rectangle.Y + rectangle.Height * 0.9f, Math.Min(2, 0.01f * rectangle.Width), rectangle.Height * 0.1f);
                    }
                }
            }
        }

        /// <summary>
        /// Bands use the middle 40% of the width, bars grow downward from the top edge, and
        /// forecast always arrives with a value from PaintSparkline.
        /// </summary>
        private void PaintVerticalSparkline(Graphics g, RectangleF rectangle, Color colorScheme, double tickUnit, int measure, int target, int max, int good, int bad, int? forecast)
        {
            // Background
            using (var brush = new SolidBrush(colorScheme))
            {
                g.FillRectangle(brush, rectangle.X + rectangle.Width * 0.3f, rectangle.Y, rectangle.Width * 0.4f, rectangle.Height);
            }

            // Good
            using (var brush = new SolidBrush(Darker(colorScheme, 50)))
            {
                // Here the deltas are positive, so Darker raises the channels of the scheme
                // colour.
                g.FillRectangle(brush, rectangle.X + rectangle.Width * 0.3f, rectangle.Y, rectangle.Width * 0.4f, (float)good / max * rectangle.Height);
            }

            // Bad
            using (var brush = new SolidBrush(Darker(colorScheme, 100)))
            {
                g.FillRectangle(brush, rectangle.X + rectangle.Width * 0.3f, rectangle.Y, rectangle.Width * 0.4f, (float)bad / max * rectangle.Height);
            }

            // Measure
            using (var brush = new SolidBrush(Color.Black))
            {
                g.FillRectangle(brush, rectangle.X + rectangle.Width * 0.41f, rectangle.Y, rectangle.Width * 0.18f, (float)measure / max * rectangle.Height);
            }

            // Forecast
            using (var brush = new SolidBrush(Color.CadetBlue))
            {
                g.FillRectangle(brush, rectangle.X + rectangle.Width * 0.47f, rectangle.Y, rectangle.Width * 0.06f, (float)forecast / max * rectangle.Height);
            }

            // Target
            using (var brush = new SolidBrush(Color.Red))
            {
                // The target line is drawn across the band at a depth of target/max of the height;
                // target 50 with max 100 and height 30 places it 15 below the top.
                g.FillRectangle(brush, rectangle.X + rectangle.Width * 0.3f, rectangle.Y + (float)target / max * rectangle.Height, rectangle.Width * 0.4f, 0.01f * rectangle.Height);
            }

            // Tick
            if (tickUnit != 0d)
            {
                using (var brush = new SolidBrush(Color.Black))
                {
                    for (double i = 0; i <= max; i += tickUnit)
                    {
                        // Ticks sit on the left 10% of the band's inner column, spaced down the
                        // height like the horizontal ticks are spaced across.
                        g.FillRectangle(brush, rectangle.X + rectangle.Width * 0.3f, rectangle.Y + (float)i * rectangle.Height / max, rectangle.Width * 0.1f, Math.Min(2, 0.01f * rectangle.Height));
                    }
                }
            }
        }

        /// <summary>
        /// Adds delta to each of R, G and B and clamps the results to 0..255; alpha is not carried
        /// over, so the result is opaque. For example, (200, 250, 10) with delta 50 gives (250,
        /// 255, 60).
        /// </summary>
        private Color Darker(Color color, int delta)
        {
            var r = color.R + delta;
            var g = color.G + delta;
            var b = color.B + delta;
            if (r > 255)
            {
                r = 255;
            }
            if (r < 0)
            {
                r = 0;
            }
            if (g > 255)
            {
                g = 255;
            }
            if (g < 0)
            {
                g = 0;
            }
            if (b > 255)
            {
                b = 255;
            }
            if (b < 0)
            {
                b = 0;
            }
            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// Writes only this renderer's type name under "Name"; the renderer itself keeps no
        /// settings to store.
        /// </summary>
        public bool Serialize(XmlTextWriter w)
        {
            Serializer.SerializeString(nameof(BulletSparklineRenderer), "Name", w);
            return true;
        }

        public bool Deserialize(XmlNodeReader r)
        {
            return true;
        }
    }
}
