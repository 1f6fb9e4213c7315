using System;
using System.Drawing;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;

namespace GrapeCity.StudentDashboard.CellTypes
{
    /// <summary>
    /// A header cell for the attendance timelines below it: a line over the term from StartDate to
    /// EndDate with a tick and the short name of each month that begins in it.
    /// </summary>
    public class TimelineCellType : BaseCellType
    {
        public TimelineCellType(DateTime startDate, DateTime endDate)
        {
            StartDate = startDate;
            EndDate = endDate;
        }

        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        public override void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
        {
            // The same 90% span that AttendanceSparklineRenderer gives its ticks.
            float left = r.X + 0.05f * r.Width;
            float width = 0.9f * r.Width;
            float y = r.Bottom - 4;
            var days = (int)EndDate.Subtract(StartDate).TotalDays;
            g.FillRectangle(Brushes.Gray, left, y, width, 1);
            using (var font = new Font(appearance.Font ?? SystemFonts.DefaultFont, FontStyle.Regular))
            {
                for (var month = new DateTime(StartDate.Year, StartDate.Month, 1); month <= EndDate; month = month.AddMonths(1))
                {
                    if (month < StartDate || days <= 0)
                        continue;
                    float x = left + (float)(month.Subtract(StartDate).TotalDays / days) * width;
                    g.FillRectangle(Brushes.Gray, x, y - 4, 1, 5);
                    g.DrawString(month.ToString("MMM"), font, Brushes.DimGray, x + 1, r.Y + 2);
                }
            }
        }
    }
}
