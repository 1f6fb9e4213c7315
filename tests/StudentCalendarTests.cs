/*
 * Opens the student calendar sample and checks its twelve month sheets, the calendar formulas
 * built on the template's CALENDARYEAR name, and how a year typed into January's year cell moves
 * the assignments. TypeYear sets that cell's text and then calls the private Change handler with
 * the cell's sheet, row and column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FarPoint.Win.Spread;
using GrapeCity.StudentCalendar;
using Spread.Common.DataStore.Models;
using Xunit;

namespace Spread.Tests
{
    public class StudentCalendarTests
    {
        /// <summary>Types into January's year cell as the grid does: the text, then the Change event.</summary>
        private static void TypeYear(StudentCalendarControl sample, string text)
        {
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            spread.Sheets[0].Cells[1, 13].Text = text;
            typeof(StudentCalendarControl).GetMethod("FpSpread_Change", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(sample, new object[] { spread, new ChangeEventArgs(spread.Sheets[0], 1, 13) });
        }

        [Fact]
        public void FillsTheTwelveMonthSheetsOfTheTemplate()
        {
            var sample = Helpers.Open<StudentCalendarControl>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            Assert.Equal(new[] { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" },
                spread.Sheets.Select(s => s.SheetName));
            var march = spread.Sheets[2];
            Assert.Equal(DateTime.Now.Year, spread.Sheets[0].Cells[1, 13].Value);
            Assert.Equal(3, march.Cells[1, 1].Value);
            Assert.Equal("Mar", march.Cells[6, 1].Value);
            // The formula subtracts the 1st's weekday, counted from 1 on Sunday, and adds 9, while
            // DayOfWeek counts from 0, which gives the 1st plus 8 minus DayOfWeek. For example, a
            // 1st on a Wednesday (3) yields the 1st plus 5 days, the Monday that follows.
            Assert.Equal("DATE(CALENDARYEAR, 3, 1) - WEEKDAY(DATE(CALENDARYEAR, 3, 1)) + 9", march.Cells[4, 3].Formula);
            var first = new DateTime(DateTime.Now.Year, 3, 1);
            Assert.Equal(first.AddDays(8 - (int)first.DayOfWeek), DateTime.FromOADate(Convert.ToDouble(march.Cells[4, 3].Value)));   // CALENDARYEAR, the template's name
            Assert.Equal("08:00", march.Cells[13, 1].Value);
            // The check on row 3, column 12 runs only when some March Monday has an assignment, so
            // the test holds in any year.
            var assignments = Helpers.Field<List<Assignment>>(sample, "_assignments").Where(a => a.Date.Month == 3 && a.Date.DayOfWeek == DayOfWeek.Monday).ToList();
            if (assignments.Count > 0)
                Assert.Equal(assignments[0].Description, march.Cells[3, 12].Value);
        }

        [Fact]
        public void AYearTypedInJanuaryMovesTheAssignmentsAndANonYearChangesNothing()
        {
            var sample = Helpers.Open<StudentCalendarControl>();
            TypeYear(sample, "2030");
            // A typed year recomputes March's first date cell and moves every assignment into that
            // year.
            Assert.Equal(new DateTime(2030, 3, 4), DateTime.FromOADate(Convert.ToDouble(Helpers.Field<FpSpread>(sample, "fpSpread").Sheets[2].Cells[4, 3].Value)));
            Assert.All(Helpers.Field<List<Assignment>>(sample, "_assignments"), a => Assert.Equal(2030, a.Date.Year));
            // Text that is not a year leaves every assignment in the year typed before.
            TypeYear(sample, "abc");
            Assert.All(Helpers.Field<List<Assignment>>(sample, "_assignments"), a => Assert.Equal(2030, a.Date.Year));
        }
    }
}
