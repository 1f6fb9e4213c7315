/*
 * Tests the student dashboard sample's Dashboard, Data and Attendance sheets against
 * TermSessions.json and ScoreRecords.json. Scores maps a term and a calendar year to a session and
 * returns one student's record. It shifts the files' years so that their last year lines up with
 * the current year. Tests switch terms by setting the term combo cell's value and then calling the
 * private ComboCell_EditingStopped handler, which rebuilds the sheets and sparklines. Some tests
 * edit the control's loaded session and attendance lists before a switch. Others render the grid
 * to a bitmap and count drawn pixels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using FarPoint.Win.Spread;
using GrapeCity.StudentDashboard;
using GrapeCity.StudentDashboard.CellTypes;
using GrapeCity.StudentDashboard.Sparkline;
using Newtonsoft.Json.Linq;
using Spread.Common.DataStore.Models;
using Xunit;

namespace Spread.Tests
{
    public class StudentDashboardTests
    {
        /// <summary>The scores of a session in ScoreRecords.json: the session of a term and year (the files' years run up to 2018).</summary>
        private static JToken Scores(int term, int year, int student)
        {
            var sessions = JArray.Parse(File.ReadAllText(Path.Combine("Data", "TermSessions.json")));
            // Single throws unless exactly one session matches. A file year one below the files'
            // last year maps to last year.
            int session = (int)sessions.Single(s => (int)s["TermNumber"] == term && (int)s["Year"] + DateTime.Now.Year - 2018 == year)["SessionID"];
            return JArray.Parse(File.ReadAllText(Path.Combine("Data", "ScoreRecords.json")))
                .Single(s => (int)s["SessionID"] == session)["StudentRecords"].Single(r => (int)r["StudentID"] == student);
        }

        [Fact]
        public void FillsTheDashboardDataAndAttendanceForTheLatestTermAndSwitchesTerm()
        {
            var sample = Helpers.Open<StudentDashboardControl>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            Assert.Equal(new[] { "Dashboard", "Data", "Attendance" }, spread.Sheets.Select(s => s.SheetName));
            var dashboard = spread.Sheets[0];
            var data = spread.Sheets["Data"];
            // January to June is term 1 and July to December is term 2, so a run in March expects
            // "Term 1" of this year.
            string latest = DateTime.Now.Month < 7 ? $"Term 1, {DateTime.Now.Year}" : $"Term 2, {DateTime.Now.Year}";
            Assert.Equal(latest, dashboard.Cells["TermComboCell"].Text);
            Assert.Equal("Olivia Brown", dashboard.Cells[5, 2].Value);
            Assert.Equal("Olivia Brown", data.Cells[3, 0].Text);
            int term = DateTime.Now.Month < 7 ? 1 : 2;
            // Data row index 3 is the first student's row, and column D holds the first assignment
            // score.
            Assert.Equal((int)Scores(term, DateTime.Now.Year, 1)["AssignmentScores"][0], data.Cells[3, 3].Value);
            // Ten students each get four custom sparkline groups and two Excel groups.
            Assert.Equal(10 * 4, dashboard.SparklineContainer.Count(g => !(g is ExcelSparklineGroup)));
            Assert.Equal(10 * 2, dashboard.SparklineContainer.OfType<ExcelSparklineGroup>().Count());
            var attendance = spread.Sheets["Attendance"];
            // Date cells start at column C on every row, after the names and the Absent and Tardy
            // labels.
            var dates = from r in Enumerable.Range(0, attendance.RowCount) from c in Enumerable.Range(2, attendance.ColumnCount - 2) select attendance.Cells[r, c].Value;
            Assert.All(dates.OfType<DateTime>(), d => Assert.True(d <= DateTime.Now));   // this year's term stops at today
            Assert.Equal(2, dashboard.Charts.Count);

            // Setting the value alone rebuilds nothing, so the handler is called next with a null
            // sender.
            dashboard.Cells["TermComboCell"].Value = $"Term 1, {DateTime.Now.Year - 1}";
            typeof(StudentDashboardControl).GetMethod("ComboCell_EditingStopped", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sample, new object[] { null, EventArgs.Empty });
            Assert.Equal((int)Scores(1, DateTime.Now.Year - 1, 1)["AssignmentScores"][0], spread.Sheets["Data"].Cells[3, 3].Value);
            Assert.Equal(10 * 6, dashboard.SparklineContainer.Count);   // the other term's groups are gone
            var timeline = (TimelineCellType)dashboard.Cells[4, 14].CellType;
            // A term 1 timeline runs from 1 January to 30 June of its year.
            Assert.Equal((new DateTime(DateTime.Now.Year - 1, 1, 1), new DateTime(DateTime.Now.Year - 1, 6, 30)), (timeline.StartDate, timeline.EndDate));
        }

        [Fact]
        public void TheScoreAveragesTheTenMarksAndTheGradeStepsByTens()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<StudentDashboardControl>(), "fpSpread");
            var data = spread.Sheets["Data"];
            var olivia = Scores(DateTime.Now.Month < 7 ? 1 : 2, DateTime.Now.Year, 1);
            var marks = olivia["AssignmentScores"].Concat(olivia["AssessmentScores"]).Select(m => (double)m).ToList();
            Assert.Equal(10, marks.Count);
            // The values are compared to six decimal places, so rounding in the formula engine
            // does not fail the test.
            Assert.Equal(marks.Average(), Convert.ToDouble(data.Cells[3, 16].Value), 6);
            Assert.Equal((int)olivia["AssessmentScores"][4], Convert.ToInt32(spread.Sheets[0].Cells[5, 13].Value));   // Last Test: the fifth assessment
            // The grade steps by tens: a score of 85 gives "B" and a score of 59.9 gives "F".
            Assert.Equal("IF($Q$5 >= 90, \"A\", IF($Q$5 >= 80, \"B\", IF($Q$5 >= 70, \"C\", IF($Q$5 >= 60, \"D\", \"F\"))))", data.Cells[4, 17].Formula);
            // The dashboard links to the Data sheet with absolute references.
            Assert.Equal("Data!$Q$5", spread.Sheets[0].Cells[6, 7].Formula);
            Assert.Equal("Data!$R$5", spread.Sheets[0].Cells[6, 5].Formula);
        }

        [Fact]
        public void ATermReachedByWayOfAnotherDrawsOnlyItsOwnAttendance()
        {
            var sample = Helpers.Open<StudentDashboardControl>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            var dashboard = spread.Sheets[0];
            // Going through one term before another checks that the earlier term's attendance is
            // not left drawn.
            foreach (var term in new[] { $"Term 1, {DateTime.Now.Year - 1}", $"Term 2, {DateTime.Now.Year - 2}" })
            {
                dashboard.Cells["TermComboCell"].Value = term;
                typeof(StudentDashboardControl).GetMethod("ComboCell_EditingStopped", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sample, new object[] { null, EventArgs.Empty });
            }
            // The student's row is found by name in column C among rows 5 to 14.
            int row = Enumerable.Range(5, 10).First(r => (string)dashboard.Cells[r, 2].Value == "Ethan Clark");
            var cell = Helpers.Bounds(spread, row, 14);
            using (var picture = new Bitmap(1400, 900))
            {
                spread.DrawToBitmap(picture, new Rectangle(0, 0, 1400, 900));
                // Pixels are sampled on a line a quarter of the way down the timeline cell.
                bool Tick(int x) => picture.GetPixel(x, cell.Y + cell.Height / 4).ToArgb() == Color.DarkOrange.ToArgb();
                // Each orange pixel whose left neighbour is not orange starts one tick, so the
                // count is the number of ticks.
                Assert.Equal(3, Enumerable.Range(cell.Left, cell.Width).Count(x => Tick(x) && !Tick(x - 1)));   // his 3 absences that term
            }
        }

        [Fact]
        public void ATermWithNoAttendanceRecordsYetKeepsTheNamesAndADateColumn()
        {
            var sample = Helpers.Open<StudentDashboardControl>();
            var spread = Helpers.Field<FpSpread>(sample, "fpSpread");
            // Term 1 of last year without absences or tardies, as a term that has just begun
            int session = Helpers.Field<List<TermSession>>(sample, "_termSessions").Single(s => s.TermNumber == 1 && s.Year == DateTime.Now.Year - 1).SessionID;
            // Only the loaded lists are emptied here. The data files are not touched.
            Helpers.Field<List<AbsentRecords>>(sample, "_allAbsentRecords").Single(r => r.SessionID == session).StudentRecords.Clear();
            Helpers.Field<List<TardyRecords>>(sample, "_allTardyRecords").Single(r => r.SessionID == session).StudentRecords.Clear();
            spread.Sheets[0].Cells["TermComboCell"].Value = $"Term 1, {DateTime.Now.Year - 1}";
            typeof(StudentDashboardControl).GetMethod("ComboCell_EditingStopped", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sample, new object[] { null, EventArgs.Empty });
            Assert.Equal(3, spread.Sheets["Attendance"].ColumnCount);   // the names, their Absent and Tardy labels, one empty date column
        }

        [Fact]
        public void ADateTypedOnTheAttendanceSheetIsADateTheDashboardDraws()
        {
            var spread = Helpers.Field<FpSpread>(Helpers.Open<StudentDashboardControl>(), "fpSpread");
            var attendance = spread.Sheets["Attendance"];
            // This finds the first row with a date in its first date column.
            int row = Enumerable.Range(0, attendance.RowCount).First(r => attendance.Cells[r, 2].Value is DateTime);
            var date = ((DateTime)attendance.Cells[row, 2].Value).AddDays(-1);
            DataValidationTests.Type(spread, attendance, row, 2, date.ToShortDateString());
            // The typed text is stored as a DateTime, not as a string.
            Assert.Equal(date, attendance.Cells[row, 2].Value);
            // The dashboard is made active so that drawing covers its sparklines. The test passes
            // if drawing does not throw.
            spread.ActiveSheetIndex = 0;
            using (var picture = new Bitmap(1400, 900)) spread.DrawToBitmap(picture, new Rectangle(0, 0, 1400, 900));   // its attendance sparklines read the dates as numbers
        }
    }
}
