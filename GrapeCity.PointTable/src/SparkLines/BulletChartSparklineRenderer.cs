/*
 * Paints one horizontal bullet-style bar into a cell rectangle from the first draw, won, loss and
 * target values of a sparkline, using colors from its setting. PaintSparkline reads element 0 of
 * each value array and picks one of two painters by PercentageVsTarget. One painter lays the won,
 * loss and draw segments end to end. The other fills a grey track and overlays three bars from the
 * same left edge, each shorter than the last. Both painters fill with a transparent brush and stop
 * when the values sum above target, and both swallow any exception.
 */
namespace GrapeCity.PointTable.SparkLines
{
    using FarPoint.Win;
    using FarPoint.Win.Spread;
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.Runtime.Serialization;
    using System.Xml;

    [Serializable]
    public class BulletChartSparklineRenderer : ISparklineRenderer, ISerializable
    {
        public BulletChartSparklineRenderer()
        {
        }

        protected BulletChartSparklineRenderer(SerializationInfo info, StreamingContext context)
        {
        }

        /// <summary>
        /// Subtracts delta from each of R, G and B and clamps each to 0..255, so a negative delta
        /// lightens; (200, 100, 10) with delta 20 gives (180, 80, 0). Alpha is not carried over, so
        /// the result is opaque and a delta of 0 only drops the color's transparency.
        /// </summary>
        private Color Darker(Color color, int delta)
        {
            int r = color.R - delta;
            int g = color.G - delta;
            int b = color.B - delta;
            if (r > 0xff)
            {
                r = 0xff;
            }
            if (r < 0)
            {
                r = 0;
            }
            if (g > 0xff)
            {
                g = 0xff;
            }
            if (g < 0)
            {
                g = 0;
            }
            if (b > 0xff)
            {
                b = 0xff;
            }
            if (b < 0)
            {
                b = 0;
            }
            return Color.FromArgb(r, g, b);
        }

        private void PaintHorizontalBulletChart(Graphics g, Rectangle r, Color ColorWon, Color ColorLoss, Color ColorDraw, double Tickunit, float draw, float won, float loss, float target)
        {
            try
            {
                float left;
                Brush brush = new SolidBrush(this.Darker(ColorWon, 0));
                // If won+loss+draw exceeds target, the segments would pass 100% of the track, so
                // only a transparent fill is made; a target equal to the sum still paints.
                if (target < ((won + loss) + draw))
                {
                    brush = new SolidBrush(Color.Transparent);
                    g.FillRectangle(brush, r.X, r.Y, r.Width, r.Height);
                    return;
                }
                // Each value becomes a percentage of target, then a pixel length of width minus 4,
                // which leaves 2 pixels on each side; with width 104 and target 50, won 10 is 20%
                // and 20 pixels.
                float num = r.Width;
                float num2 = (won * 100f) / target;
                float num3 = (loss * 100f) / target;
                float num4 = (draw * 100f) / target;
                won = (num2 * (num - 4f)) / 100f;
                if (won < 0f)
                {
                    won = 0f;
                }
                g.FillRectangle(brush, (float) (r.X + 2), (float) (r.Y + 2), won, (float) (r.Height - 5));
                brush = new SolidBrush(ColorLoss);
                loss = (num3 * (num - 4f)) / 100f;
                if (loss < 0f)
                {
                    loss = 0f;
                }
                // Loss starts at X+won, or at X+2 when won is 0; with won 20 it starts at X+20.
                if (won == 0f)
                {
                    left = r.X + 2;
                }
                else
                {
                    left = r.X + won;
                }
                g.FillRectangle(brush, left, (float) (r.Y + 2), loss, (float) (r.Height - 5));
                brush = new SolidBrush(ColorDraw);
                draw = (num4 * (num - 4f)) / 100f;
                if (draw < 0f)
                {
                    draw = 0f;
                }
                // Draw starts at X+won+loss, and at X alone when both are 0.
                if ((won == 0f) && (loss == 0f))
                {
                    left = 0f;
                }
                else
                {
                    left = loss;
                }
                g.FillRectangle(brush, r.X + won + left, (float) (r.Y + 2), draw, (float) (r.Height - 5));
            }
            catch
            {
            }
        }

        private void PaintHorizontalBulletChartForPercentage(Graphics g, Rectangle r, Color ColorWon, Color ColorLoss, Color ColorDraw, double Tickunit, float draw, float won, float loss, float target)
        {
            try
            {
                // This grey track lies behind the three bars and is replaced by a transparent fill
                // when all three values are 0.
                Brush brush = new SolidBrush(Color.FromArgb(0xc6, 0xc6, 0xc6));
                if (target < ((won + loss) + draw))
                {
                    brush = new SolidBrush(Color.Transparent);
                    g.FillRectangle(brush, r.X, r.Y, r.Width, r.Height);
                    return;
                }
                float num = r.Width;
                float num2 = (won * 100f) / target;
                float num3 = (loss * 100f) / target;
                float num4 = (draw * 100f) / target;
                if (((won == 0f) && (loss == 0f)) && (draw == 0f))
                {
                    brush = new SolidBrush(Color.Transparent);
                }
                g.FillRectangle(brush, (int) (r.X + 2), (int) (r.Y + 2), (int) (r.Width - 4), (int) (r.Height - 5));
                won = (num2 * (num - 4f)) / 100f;
                brush = new SolidBrush(ColorWon);
                // All three bars start at X+2 and are centred vertically, with won tallest, then
                // loss, then draw, so each later bar sits on top. For height 30, won spans 23
                // pixels from Y+3.5, loss spans 18 pixels from Y+6 and draw spans 10 pixels from
                // Y+10; Height/5 and Height/3 are integer divisions.
                g.FillRectangle(brush, (float) (r.X + 2), (float) (r.Y + (r.Height / 8.6)), won, (float) (r.Height - (r.Height / 4.3)));
                brush = new SolidBrush(ColorLoss);
                loss = (num3 * (num - 4f)) / 100f;
                g.FillRectangle(brush, (float) (r.X + 2), (float) (r.Y + (r.Height / 5)), loss, (float) (r.Height - (r.Height / 2.5)));
                brush = new SolidBrush(ColorDraw);
                draw = (num4 * (num - 4f)) / 100f;
                g.FillRectangle(brush, (float) (r.X + 2), (float) (r.Y + (r.Height / 3)), draw, (float) (r.Height - (r.Height / 1.5)));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only index 0 of the Draw, Won, Loss and Target arrays is read and converted to float, in
        /// the painters' parameter order of draw, won, loss, target.
        /// </summary>
        public void PaintSparkline(Graphics g, Rectangle rectangle, Sparkline sparkline)
        {
            BulletChartSparklineSetting settings = (BulletChartSparklineSetting) (object) sparkline.Setting;
            BulletChartSparkline data = (object) sparkline.Data as BulletChartSparkline;
            if (settings.PercentageVsTarget)
            {
                this.PaintHorizontalBulletChartForPercentage(g, rectangle, settings.ColorWon, settings.ColorLoss, settings.ColorDraw, settings.TickUnit, Convert.ToSingle(data.Draw.GetValue(0)), Convert.ToSingle(data.Won.GetValue(0)), Convert.ToSingle(data.Loss.GetValue(0)), Convert.ToSingle(data.Target.GetValue(0)));
            }
            else
            {
                this.PaintHorizontalBulletChart(g, rectangle, settings.ColorWon, settings.ColorLoss, settings.ColorDraw, settings.TickUnit, Convert.ToSingle(data.Draw.GetValue(0)), Convert.ToSingle(data.Won.GetValue(0)), Convert.ToSingle(data.Loss.GetValue(0)), Convert.ToSingle(data.Target.GetValue(0)));
            }
        }

        /// <summary>
        /// Writes only a Name value; Deserialize reads nothing back because the renderer holds no
        /// state.
        /// </summary>
        public bool Serialize(XmlTextWriter w)
        {
            Serializer.SerializeString("BulletChartSparklineRenderer", "Name", w);
            return true;
        }

        public bool Deserialize(XmlNodeReader r)
        {
            return true;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }
}
