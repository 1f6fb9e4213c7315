/*
 * Draws a two-lane date timeline inside a cell: a grey baseline across the middle, orange ticks
 * above it for the dates in the data's First series and blue ticks below it for the Second series.
 * Both lanes share one horizontal scale running from StartDate to EndDate. XML serialization
 * writes only the type name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml;
using FarPoint.Win;
using FarPoint.Win.Spread;

namespace GrapeCity.StudentDashboard.Sparkline
{
    public class AttendanceSparklineRenderer : ISparklineRenderer, ISerializable
    {
        public DateTime StartDate { get; }
        public DateTime EndDate { get; }

        public AttendanceSparklineRenderer(DateTime startDate, DateTime endDate)
        {
            StartDate = startDate;
            EndDate = endDate;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        public void PaintSparkline(Graphics g, Rectangle rectangle, FarPoint.Win.Spread.Sparkline sparkline)
        {
            // Each series value is read as an OLE Automation date number and converted to a
            // DateTime before any drawing.
            var data = sparkline.Data as DistributionSparkline;
            List<DateTime> attDates = new List<DateTime>();
            List<DateTime> grade = new List<DateTime>();
            for (int i = 0; i < data.First.Count; i++)
            {
                attDates.Add(DateTime.FromOADate(Convert.ToDouble(data.First.GetValue(i))));
            }

            for (int i = 0; i < data.Second.Count; i++)
            {
                grade.Add(DateTime.FromOADate(Convert.ToDouble(data.Second.GetValue(i))));
            }
            
            // The timeline uses the middle 90% of the cell width, leaving a 5% margin on each
            // side; Height / 2 is integer division, so an odd height rounds down.
            float left = rectangle.X + 0.05f * rectangle.Width;
            float y = rectangle.Y + rectangle.Height / 2;
            float width = 0.9f * rectangle.Width;
            float len = 0.45f * rectangle.Height;
            g.FillRectangle(new SolidBrush(Color.FromArgb(180, 180, 180)), new RectangleF(left, y, width, 1));

            y = rectangle.Y + 0.05f * rectangle.Height;
            // The span is truncated to whole days. Example: a 100-day span, a date 25 days in,
            // cell X 0 and width 200 give left 10, width 180 and x = 10 + 0.25 × 180 = 55; dates
            // outside the span land beyond the baseline.
            var max = (int)EndDate.Subtract(StartDate).TotalDays;
            foreach (var s in attDates)
            {
                var x = left + ((float)(s.Subtract(StartDate).TotalDays / max) * width);
                g.FillRectangle(new SolidBrush(Color.DarkOrange), new RectangleF(x, y, 1, len));
            }

            // Second-series ticks start at the baseline and run down, mirroring the first series'
            // ticks, which run from 5% of the height down to the middle.
            y = rectangle.Y + 0.5f * rectangle.Height;
            foreach (var s in grade)
            {
                var x = left + ((float)(s.Subtract(StartDate).TotalDays / max) * width);
                g.FillRectangle(new SolidBrush(Color.DodgerBlue), new RectangleF(x, y, 1, len));
            }
        }
        
        public bool Serialize(XmlTextWriter w)
        {
            Serializer.SerializeString(GetType().Name, "Name", w);
            return true;
        }

        public bool Deserialize(XmlNodeReader r)
        {
            return true;
        }
    }
}
