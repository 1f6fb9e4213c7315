/*
 * Tests the absence schedule sample, which reads and writes Data/AbsenceSchedule.json. The class
 * belongs to the "Data files" collection, so xUnit does not run it in parallel with other classes
 * in that collection. Codes are typed through DataValidationTests.Type. Periods reads the sample's
 * private list of stored periods for one employee, sorted by start date, to see how edits reshape
 * them. The first test restores the file in finally whatever the outcome.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FarPoint.Win.Spread;
using GrapeCity.EmployeeAbsenceSchedule;
using Spread.Common.DataStore.Models;
using Xunit;

namespace Spread.Tests
{
    [Collection("Data files")]
    public class EmployeeAbsenceScheduleTests
    {
        private static readonly string File_ = Path.Combine("Data", "AbsenceSchedule.json");

        /// <summary>Types a code into a day cell through the grid: the text, then the Change event.</summary>
        private static void Type(AbsenceScheduleControl sample, int row, int column, string text)
        {
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            DataValidationTests.Type(spread, spread.Sheets[0], row, column, text);
        }

        private static List<AbsenceSchedule> Periods(AbsenceScheduleControl sample, int empId)
            => Helpers.Field<List<AbsenceSchedule>>(sample, "absenceSheduleList").Where(a => a.EmpId == empId).OrderBy(a => a.StartDate).ToList();

        [Fact]
        public void ShowsTheMonthAndSavesAnEditedCodeThatTheNextOpeningReads()
        {
            var saved = File.ReadAllText(File_);
            try
            {
                var sample = Helpers.Open<AbsenceScheduleControl>();
                var sheet = Helpers.Sheet(sample);
                Assert.Equal("Nancy Davolio", sheet.Cells[7, 1].Text);
                Assert.Equal("V", sheet.Cells[7, 4].Text);
                Assert.Equal("Total Days:", sheet.Cells[12, 1].Text);
                // The typed " p" is shown as "P", so surrounding space is dropped and the code
                // upper-cased. A second instance opened after Dispose reads "P" back, which shows
                // that the edit reached the file.
                Type(sample, 8, 2, " p");
                Assert.Equal("P", sheet.Cells[8, 2].Text);
                sample.Dispose();

                var again = Helpers.Sheet(Helpers.Open<AbsenceScheduleControl>());
                Assert.Equal("P", again.Cells[8, 2].Text);
            }
            finally { File.WriteAllText(File_, saved); }
        }

        [Fact]
        public void EditsExtendSplitAndJoinTheStoredPeriods()
        {
            var sample = Helpers.Open<AbsenceScheduleControl>();
            // Row 7 is employee 1, and each day sits one column to the right of its number: column
            // 7 is day 6 and column 5 is day 4. Only the January 2018 periods are compared, so
            // other stored periods do not affect the check.
            Type(sample, 7, 7, "V");    // day 6 next to V 3-5: the period grows
            Assert.Equal(new[] { (3, 6) }, Periods(sample, 1).Where(p => p.StartDate.Year == 2018 && p.StartDate.Month == 1).Select(p => (p.StartDate.Day, p.EndDate.Day)));
            Type(sample, 7, 5, "");     // day 4 cleared: the period splits around it
            Assert.Equal(new[] { (3, 3), (5, 6) }, Periods(sample, 1).Where(p => p.StartDate.Year == 2018 && p.StartDate.Month == 1).Select(p => (p.StartDate.Day, p.EndDate.Day)));
            Type(sample, 7, 5, "V");    // V typed into the gap joins both sides again
            Assert.Equal(new[] { (3, 6) }, Periods(sample, 1).Where(p => p.StartDate.Year == 2018 && p.StartDate.Month == 1).Select(p => (p.StartDate.Day, p.EndDate.Day)));
            Type(sample, 7, 5, "S");    // another code inside the period cuts it in three
            Assert.Equal(new[] { ("V", 3, 3), ("S", 4, 4), ("V", 5, 6) }, Periods(sample, 1).Where(p => p.StartDate.Year == 2018 && p.StartDate.Month == 1).Select(p => (p.Type, p.StartDate.Day, p.EndDate.Day)));
        }

        [Fact]
        public void TotalsCountTheFiveCodesPerEmployeeAndPerDay()
        {
            var sheet = Helpers.Sheet(Helpers.Open<AbsenceScheduleControl>());
            // Codes builds one COUNTIF term for each of the five codes over a range. Spaces and
            // plus signs are removed from the real formula, so only the terms and their order are
            // compared. AH8 counts an employee's row C8:AG8, C13 counts one day's column C8:C12,
            // and AH13 sums AH7:AH12.
            string Codes(string range) => string.Join("", new[] { "S", "V", "P", "C1", "C2" }.Select(c => "COUNTIF(" + range + ",\"" + c + "\")"));
            Assert.Equal(Codes("C8:AG8"), sheet.Cells[7, 33].Formula.Replace(" ", "").Replace("+", ""));
            Assert.Equal(Codes("C8:C12"), sheet.Cells[12, 2].Formula.Replace(" ", "").Replace("+", ""));
            Assert.Equal("SUM(AH7:AH12)", sheet.Cells[12, 33].Formula);
        }
    }
}
