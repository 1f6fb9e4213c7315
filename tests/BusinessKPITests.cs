/*
 * Opens the business KPI dashboard and checks what loading fills in and the colour of the status
 * dot beside each KPI. It also checks how choosing a month and year refills the sheet. A choice
 * goes through the month and year cells and then the private edit-end handler. Years come from the
 * KPI targets in DataService, so tests pick years relative to the earliest target rather than
 * fixed ones.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using FarPoint.Win.Spread;
using GrapeCity.BusinessKPI;
using GrapeCity.BusinessKPI.Sparkline;
using Spread.Common.DataStore;
using Xunit;

namespace Spread.Tests
{
    public class BusinessKPITests
    {
        private static readonly BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// Sets the named cells as text, then invokes ComboCell_EditingStopped with no sender,
        /// which reloads the dashboard for that month and year.
        /// </summary>
        private static void Pick(BusinessKPI sample, string month, int year)
        {
            var sheet = Helpers.Sheet(sample);
            sheet.Cells["MonthCell"].Value = month;
            sheet.Cells["YearCell"].Value = year.ToString();
            typeof(BusinessKPI).GetMethod("ComboCell_EditingStopped", Private).Invoke(sample, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Reads the targets again from a new DataService each time it is used.
        /// </summary>
        private static int EarliestYear => new DataService().KPIDataSource.GetAllTargets().Min(t => t.Year);

        /// <summary>
        /// Counts the sparklines inside every group, not the groups themselves.
        /// </summary>
        private static int Sparklines(SheetView sheet) => sheet.SparklineContainer.Sum(g => g.Count());

        [Fact]
        public void LoadFillsTheDashboardTheSparklinesAndTheYearlyData()
        {
            var sheet = Helpers.Sheet(Helpers.Open<BusinessKPI>());
            Assert.Equal("Sales Revenue", sheet.Cells[5, 2].Value);
            Assert.Equal("ytd", sheet.Cells[4, 5].Value);
            Assert.Equal(DateTime.Now.ToString("MMM") + "/" + DateTime.Now.Year, sheet.Cells["MonthYearCell"].Value);
            Assert.Equal("KPI Data for the year " + DateTime.Now.Year, sheet.Cells[15, 0].Value);
            Assert.Equal("Jan, " + DateTime.Now.Year, sheet.Cells[19, 0].Value);
            Assert.IsType<double>(sheet.Cells[19, 2].Value);
            var target = sheet.SparklineContainer.OfType<TargetSparklineGroup>().First();
            Assert.IsType<TargetSparklineRenderer>(target.Renderer);
            // The first target sparkline sits at L5, which is row 4, column 11.
            Assert.Equal((4, 11), (target[0].Row, target[0].Column));
            Assert.Equal(20, Sparklines(sheet));
            Assert.Equal("●", sheet.Cells[4, 1].Value);
        }

        [Fact]
        public void TheStatusDotIsOrangeBelow95PercentOfTargetYellowWithin5PercentAndOtherwiseEmpty()
        {
            var sample = Helpers.Open<BusinessKPI>();
            var sheet = Helpers.Sheet(sample);
            var update = typeof(BusinessKPI).GetMethod("UpdateCircularIcon", Private);
            // Dot writes the actual value to column J and the target to column K of a row. It then
            // asks UpdateCircularIcon to redraw the dot in column B of that row.
            void Dot(int row, double actual, double target)
            {
                sheet.Cells[row, 9].Value = actual;
                sheet.Cells[row, 10].Value = target;
                update.Invoke(sample, new object[] { sheet, row, 1 });
            }
            // 0.9 of target is 90%, below 95%, so the dot is orange. 1.04 is within 5% of target,
            // so it is yellow. 1.2 is beyond that and leaves the cell empty.
            Dot(4, 0.9, 1);
            Assert.Equal(Color.Orange, sheet.Cells[4, 1].ForeColor);
            Dot(5, 1.04, 1);
            Assert.Equal(Color.Yellow, sheet.Cells[5, 1].ForeColor);
            Dot(6, 1.2, 1);
            Assert.Equal("", sheet.Cells[6, 1].Value);
        }

        [Fact]
        public void YearOverYearKPIsFallBackToYearToDateWithoutLastYearsMonth()
        {
            var sample = Helpers.Open<BusinessKPI>();
            var sheet = Helpers.Sheet(sample);
            Assert.Equal("yoy", sheet.Cells[10, 7].Value);
            Assert.Equal("%", sheet.Cells[6, 7].Value);
            // January of the earliest year has no month in the year before, so the year-over-year
            // KPI in H11 shows ytd instead and row 32 is hidden.
            Pick(sample, "January", EarliestYear);
            Assert.Equal("ytd", sheet.Cells[10, 7].Value);
            Assert.False(sheet.Rows[31].Visible);
        }

        [Fact]
        public void AMonthWithoutDataSaysSoAndClearsTheSparklines()
        {
            var sample = Helpers.Open<BusinessKPI>();
            var sheet = Helpers.Sheet(sample);
            // A year before the earliest target has no data at all.
            int year = EarliestYear - 1;
            Pick(sample, "March", year);
            Assert.Equal("No data available for Mar, " + year, sheet.Cells[2, 3].Value);
            Assert.Equal(0, Sparklines(sheet));
        }
    }
}
