/*
 * Paints a bullet graph into one cell: PaintSparkline takes its colour and tick spacing from the
 * sparkline's setting and its measure and target cells from its data, and turns every value into a
 * width through one clamped scale. Three bands go down first, then the measure bar, tick marks and
 * the optional target line, so later shapes draw over earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Chart;

namespace GrapeCity.StudentDashboard.Sparkline
{
    /// <summary>
    /// Draws a score as a bar over three bands of the setting's colour: poor up to the bad mark, fair up
    /// to the good mark and good up to the maximum; the target (the average of its cells) is a mark
    /// across the bar where it is shown.
    /// </summary>
    [Serializable]
    public class BulletSparklineRenderer : ISparklineRenderer, ISerializable
    {
        private int _maximum;
        private int _good;
        private int _bad;
        private bool _showTarget;

        /// <summary>
        /// The default marks are maximum 100, good 90, bad 60, with the target shown.
        /// </summary>
        public BulletSparklineRenderer() : this(100, 90, 60, true)
        {
        }

        public BulletSparklineRenderer(int maximum, int good, int bad, bool showTarget)
        {
            _maximum = maximum;
            _good = good;
            _bad = bad;
            _showTarget = showTarget;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        /// <summary>
        /// A cell value of null converts to 0, and a range with no cells averages to 0 through
        /// DefaultIfEmpty.
        /// </summary>
        private static double Average(ISegmentData data)
        {
            var values = new List<double>();
            for (int i = 0; i < data.Count; i++)
            {
                values.Add(Convert.ToDouble(data.GetValue(i)));
            }
            return values.DefaultIfEmpty(0).Average();
        }

        /// <summary>
        /// Lowers each channel by delta, stopping at 0, and gives an opaque colour: (100, 200, 30)
        /// less 60 is (40, 140, 0).
        /// </summary>
        private static Color Darker(Color color, int delta)
        {
            return Color.FromArgb(Math.Max(0, color.R - delta), Math.Max(0, color.G - delta), Math.Max(0, color.B - delta));
        }

        public void PaintSparkline(Graphics g, Rectangle rectangle, FarPoint.Win.Spread.Sparkline sparkline)
        {
            var setting = (BulletSparklineSetting)sparkline.Setting;
            var data = (BulletSparkline)sparkline.Data;
            // Shrinks the cell by 2 pixels on the left and right and 3 on the top and bottom.
            var r = Rectangle.Inflate(rectangle, -2, -3);
            float scale = (float)r.Width / _maximum;
            // Values are clamped to 0.._maximum before scaling: with r.Width 200 and maximum 100,
            // 150 draws as 200 pixels and -5 as 0.
            float Width(double value) => (float)Math.Max(0, Math.Min(_maximum, value)) * scale;

            using (var brush = new SolidBrush(Darker(setting.ColorScheme, 60)))
                g.FillRectangle(brush, r.X, r.Y, Width(_bad), r.Height);
            using (var brush = new SolidBrush(Darker(setting.ColorScheme, 30)))
                g.FillRectangle(brush, r.X + Width(_bad), r.Y, Width(_good) - Width(_bad), r.Height);
            using (var brush = new SolidBrush(setting.ColorScheme))
                g.FillRectangle(brush, r.X + Width(_good), r.Y, r.Width - Width(_good), r.Height);
            // The measure bar fills the middle third of the band height.
            using (var brush = new SolidBrush(Color.FromArgb(64, 64, 64)))
                g.FillRectangle(brush, r.X, r.Y + r.Height / 3f, Width(Average(data.Measure)), r.Height / 3f);
            // Ticks fall at each multiple of TickUnit below the maximum; without this check, a
            // unit of 0 would never end the loop.
            if (setting.TickUnit > 0)
            {
                for (int tick = setting.TickUnit; tick < _maximum; tick += setting.TickUnit)
                    g.DrawLine(Pens.Gray, r.X + Width(tick), r.Bottom - 2, r.X + Width(tick), r.Bottom);
            }
            if (_showTarget)
            {
                using (var pen = new Pen(Color.Black, 2))
                    g.DrawLine(pen, r.X + Width(Average(data.Target)), r.Y + 1, r.X + Width(Average(data.Target)), r.Bottom - 1);
            }
        }

        public bool Serialize(XmlTextWriter w)
        {
            // Only the type name is written.
            Serializer.SerializeString(GetType().Name, "Name", w);
            return true;
        }

        public bool Deserialize(XmlNodeReader r)
        {
            return true;
        }
    }
}
