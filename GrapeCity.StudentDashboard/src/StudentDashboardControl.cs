/*
 * Builds a student dashboard inside a spreadsheet control for one school term chosen in a combo
 * cell. The constructor loads all students and every session's absence, tardy and score records
 * once. On Load, an Excel template is opened, "Data" and "Attendance" sheets are added, and the
 * term selector is placed. UpdateRecords then turns the selected text into term dates and filters
 * the records, and the sheet builders read those filtered lists. The dashboard rows hold formulas
 * and sparklines that point into the Data and Attendance sheets, so those sheets must exist and
 * Attendance must be filled before LoadStudentInfo runs. Picking another term reruns the same
 * sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Spread.Common.Features.Sample;
using Spread.Common.DataStore;
using Spread.Common.DataStore.Models;
using Spread.Common.DataStore.DataSourceEntities;
using GrapeCity.StudentDashboard.CellTypes;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using GrapeCity.StudentDashboard.Sparkline;
using FarPoint.Win.Spread.Chart;
using FarPoint.Win.Spread.Model;
using FarPoint.Win.Chart;
using System.Drawing;
using FarPoint.Win;

namespace GrapeCity.StudentDashboard
{
    /// <summary>
    /// Hosts the FpSpread inside the base class's pnlMain; all state below is shared by the load
    /// and term-change paths.
    /// </summary>
    public class StudentDashboardControl : BaseSampleControl
    {
        private StudentDashboardDataSource _dataSource;
        private List<Student> _students;
        /// <summary>
        /// Each element of these three lists groups one session's StudentRecords under a SessionID;
        /// UpdateRecords picks one group by that ID.
        /// </summary>
        private List<AbsentRecords> _allAbsentRecords;
        private List<TardyRecords> _allTardyRecords;
        private List<ScoreRecords> _allScoreRecords;
        private List<TermSession> _termSessions;
        /// <summary>
        /// Filtered copies for the selected term, rebuilt by every UpdateRecords call and read by
        /// the attendance, data, sparkline and chart builders.
        /// </summary>
        private List<AbsentRecord> _absentRecords;
        private List<TardyRecord> _tardyRecords;
        private List<ScoreRecord> _scoreRecords;
        /// <summary>
        /// Set only by UpdateRecords: Term 1 runs from the first of January to the end of June,
        /// Term 2 from the first of July to the end of December of the selected year.
        /// </summary>
        private DateTime _termStartDate;
        private DateTime _termEndDate;
        /// <summary>
        /// Stays null until SetCellTypes runs, which is after the first UpdateRecords; later term
        /// changes update its dates in place instead of replacing it.
        /// </summary>
        private TimelineCellType _timelineCell;
        private System.ComponentModel.IContainer components = null;
        private FarPoint.Win.Spread.FpSpread fpSpread;
        private FarPoint.Win.Spread.SheetView fpSpread_Sheet1;

        /// <summary>
        /// Every data source call happens here, once; later term changes only re-filter these
        /// in-memory lists and never query the data source again.
        /// </summary>
        public StudentDashboardControl()
        {
            InitializeComponent();

            // Load the test data
            this._dataSource = new DataService().StudentDashboardDataSource;
            this._students = this._dataSource.GetAllStudents();
            this._allAbsentRecords = this._dataSource.GetAllAbsentRecords();
            this._allTardyRecords = this._dataSource.GetAllTardyRecords();
            this._allScoreRecords = this._dataSource.GetAllScoreRecords();
            this._termSessions = this._dataSource.GetAllTermSessions();

            // All sheet building waits for Load, by which time every list above is filled.
            this.Load += new EventHandler(this.StudentDashboardControl_Load);
        }

        /// <summary>
        /// Order matters here: the combo must exist before UpdateRecords reads it, the term dates
        /// must exist before SetCellTypes, and Attendance must be filled before LoadStudentInfo
        /// looks students up on it.
        /// </summary>
        private void StudentDashboardControl_Load(object sender, EventArgs e)
        {
            // Set up the spreadsheet
            fpSpread.OpenExcel(@"Template\Dashboard.xlsx");
            // The row count depends on the number of students; the extra rows leave room for the
            // fixed-position rows written below the student block.
            fpSpread.ActiveSheet.RowCount = _students.Count + 17;
            fpSpread.ActiveSheet.ColumnCount = 20;

            // Clear out all sample data
            this.ClearData(fpSpread.ActiveSheet);
            // These sheet names are relied on later, both when sheets are fetched by name and
            // inside formula text such as Data!$Q$4.
            fpSpread.Sheets.Add(new SheetView("Data"));
            fpSpread.Sheets.Add(new SheetView("Attendance"));

            // Suspend layout to prevent redraw during initialization
            fpSpread.SuspendLayout();

            // Add a Term/Year selector to the spreadsheet
            this.AddComboSelector(fpSpread.Sheets[0], 1, 2);
            this.UpdateRecords();

            // Set up the dashboard sheet
            this.SetCellTypes(fpSpread.Sheets[0]);
            // SetStudentDataSheetProperties resets the Data sheet, so it has to come before
            // LoadStudentData writes into it.
            this.SetStudentDataSheetProperties(fpSpread.Sheets["Data"]);
            this.LoadStudentAttendance(fpSpread.Sheets["Attendance"]);
            this.LoadStudentInfo(fpSpread.Sheets[0], 5, 2);
            this.LoadStudentData(fpSpread.Sheets["Data"]);

            // Add the grade distribution column headers
            fpSpread.ActiveSheet.Cells[43, 6, 45, 10].Font = new Font("Segoe", 12, FontStyle.Regular);
            fpSpread.ActiveSheet.Cells[43, 6, 45, 10].HorizontalAlignment = CellHorizontalAlignment.Center;
            fpSpread.ActiveSheet.AddSpanCell(43, 6, 1, 5);
            fpSpread.ActiveSheet.Cells[43, 6].Text = "Course Grade Distribution";
            fpSpread.ActiveSheet.Cells[44, 6].ForeColor = System.Drawing.Color.Red;
            fpSpread.ActiveSheet.Cells[44, 6].Text = "F";
            fpSpread.ActiveSheet.Cells[44, 7, 44, 8].ForeColor = System.Drawing.Color.Orange;
            fpSpread.ActiveSheet.Cells[44, 7].Text = "D";
            fpSpread.ActiveSheet.Cells[44, 8].Text = "C";
            fpSpread.ActiveSheet.Cells[44, 9, 44, 10].ForeColor = System.Drawing.Color.Green;
            fpSpread.ActiveSheet.Cells[44, 9].Text = "B";
            fpSpread.ActiveSheet.Cells[44, 10].Text = "A";

            // Hide irrelevant column/rows
            fpSpread.ActiveSheet.Columns[0].Width = 0;
            fpSpread.ActiveSheet.Rows[0].Height = 0;

            // Resume layout
            fpSpread.ResumeLayout(true);
        }

        /// <summary>
        /// Repeats the Load sequence for a newly chosen term, but skips opening the template,
        /// creating the combo and creating the timeline, which UpdateRecords already retimed.
        /// Dashboard sparklines are cleared first because LoadStudentInfo adds new groups to the
        /// container on each call. Data and Attendance reset themselves, and AddCharts clears its
        /// own charts.
        /// </summary>
        private void ComboCell_EditingStopped(object sender, EventArgs e)
        {
            this.UpdateRecords();
            fpSpread.SuspendLayout();
            this.SetStudentDataSheetProperties(fpSpread.Sheets["Data"]);
            this.LoadStudentAttendance(fpSpread.Sheets["Attendance"]);
            fpSpread.Sheets[0].SparklineContainer.Clear();
            this.LoadStudentInfo(fpSpread.Sheets[0], 5, 2);
            this.LoadStudentData(fpSpread.Sheets["Data"]);
            fpSpread.ResumeLayout(true);
        }

        /// <summary>
        /// Attached to every chart created in AddChart.
        /// </summary>
        private void Chart_ActionDoing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Removes the behavior of double-clicking the chart to open a dialog
            e.Cancel = true;
        }

        /// <summary>
        /// Adds a Term/Year combo-box selector to the specified sheet.
        /// </summary>
        private void AddComboSelector(SheetView sheet, int row, int col)
        {
            // Covers the current year and the two before it, two terms each. With the current year
            // Y before July, the items are Term 1 and Term 2 of Y-2 and of Y-1, then Term 1 of Y,
            // five in all; from July on, Term 2 of Y is added for six.
            List<string> comboItems = new List<string>();
            for (int year = (DateTime.Now.Year - 2); year <= DateTime.Now.Year; year++)
            {
                comboItems.Add(string.Format("Term 1, {0}", year));
                if (year == DateTime.Now.Year && DateTime.Now.Month < 7)
                {
                    // Don't add "Term 2, [Current Year]" since it has not started yet.
                    break;
                }
                comboItems.Add(string.Format("Term 2, {0}", year));
            }
            // A non-editable list whose EditingStopped fires as soon as an item is picked, so one
            // selection triggers a full refresh.
            var comboCellType = new ComboBoxCellType()
            {
                DropDownOptions = FarPoint.Win.DropDownOptions.Down,
                Editable = false,
                StopEditingAfterDropDownItemSelected = true,
                Items = comboItems.ToArray()
            };
            comboCellType.EditingStopped += ComboCell_EditingStopped;

            sheet.Cells[row, col].ResetValue();
            sheet.Cells[row, col].CellType = comboCellType;
            // Defaults to the last, and therefore newest, term in the list.
            sheet.Cells[row, col].Value = comboCellType.Items.Last();
            sheet.Cells[row, col].Font = new Font("Segoe UI", 14, System.Drawing.FontStyle.Regular);
            sheet.Cells[row, col].HorizontalAlignment = CellHorizontalAlignment.Center;
            sheet.Cells[row, col].VerticalAlignment = CellVerticalAlignment.Center;
            // UpdateRecords and LoadStudentInfo locate this cell through this same string, so it
            // must not change on its own.
            sheet.Cells[row, col].Tag = "TermComboCell";
        }

        private void UpdateRecords()
        {
            // Parsing depends on the exact "Term N, YYYY" shape built in AddComboSelector. "Term "
            // fills indexes 0-4, so the term digit sits at 5; the comma and space take 6-7, and
            // the four-digit year spans 8-11. Any other text makes Substring or int.Parse throw.
            string selectedSessionString = fpSpread.Sheets[0].Cells["TermComboCell"].Text;
            int term = int.Parse(selectedSessionString.Substring(5, 1));
            int year = int.Parse(selectedSessionString.Substring(8, 4));
            if (term == 1)
            {
                _termStartDate = new DateTime(year, 1, 1);
                _termEndDate = new DateTime(year, 6, 30);
            }
            else
            {
                _termStartDate = new DateTime(year, 7, 1);
                _termEndDate = new DateTime(year, 12, 31);
            }
            // Null during the first call from Load, because SetCellTypes runs afterwards.
            if (_timelineCell != null)
            {
                _timelineCell.StartDate = _termStartDate;
                _timelineCell.EndDate = _termEndDate;
            }

            // Get the attendance records
            DateTime endDate = _termEndDate;
            // For the current year the cutoff is capped at the present moment, so records dated
            // later in the term are dropped; earlier years use the full term end.
            if (year == DateTime.Now.Year)
            {
                endDate = (DateTime.Compare(DateTime.Now, _termEndDate) < 0) ? DateTime.Now : _termEndDate;
            }

            // First() throws InvalidOperationException if no session, or no record group, matches,
            // so every offered term needs a session and a record group per record type.
            int sessionID = _termSessions.Where(session => session.TermNumber == term && session.Year == year).First().SessionID;
            this._absentRecords = this._allAbsentRecords.Where(r => r.SessionID == sessionID).First().StudentRecords
                .Where(r => r.Date <= endDate).ToList();
            this._tardyRecords = this._allTardyRecords.Where(r => r.SessionID == sessionID).First().StudentRecords
                .Where(r => r.Date <= endDate).ToList();
            // Score records are not cut by date: they are per student for the whole session.
            this._scoreRecords = this._allScoreRecords.Where(r => r.SessionID == sessionID).First().StudentRecords;
        }

        /// <summary>
        /// The timeline sits at row 4, column 14, directly above the column where
        /// AddAttendanceSparkline draws one row per student.
        /// </summary>
        private void SetCellTypes(SheetView sheet)
        {
            this._timelineCell = new TimelineCellType(_termStartDate, _termEndDate);
            sheet.Cells[4, 14].CellType = this._timelineCell;
            sheet.Rows[4].Height = 30;
        }

        /// <summary>
        /// Layout: two rows per student, with the name spanned over both in column 0, "Absent" and
        /// "Tardy" labels in column 1, and one date per cell from column 2 rightward. Reset
        /// discards the previous term's content first. GetAttendanceRowIndexForStudent and
        /// AddAttendanceSparkline rely on this layout.
        /// </summary>
        private void LoadStudentAttendance(SheetView sheet)
        {
            sheet.Reset();
            sheet.SheetName = "Attendance";

            sheet.RowCount = this._students.Count * 2;
            sheet.Columns[0, 1].Locked = true;

            sheet.Rows[0, sheet.RowCount - 1].HorizontalAlignment = CellHorizontalAlignment.Center;
            sheet.Rows[0, sheet.RowCount - 1].VerticalAlignment = CellVerticalAlignment.Center;
            sheet.Columns[0, sheet.ColumnCount - 1].Width = 100;
            // Tracks the highest column index used by any date, so the sheet can be cut down to
            // fit. Dates start at column 2, which stays even while no date is written yet.
            int maxAbsence = 2;
            for (int i = 0; i < this._students.Count; i++)
            {
                sheet.AddSpanCell(2 * i, 0, 2, 1);
                sheet.Cells[2 * i, 0].Text = this._students[i].Name;
                sheet.Cells[2 * i, 1].Text = "Absent";
                sheet.Cells[2 * i + 1, 1].Text = "Tardy";
                int absenceIndex = 2;
                // The index is compared before the post-increment, so maxAbsence records the
                // column of the date about to be written. Example: three absences fill columns 2,
                // 3 and 4, leaving maxAbsence at 4 and ColumnCount at 5.
                foreach (var absentRecord in this._absentRecords.Where(r => r.StudentID == this._students[i].ID))
                {
                    if (absenceIndex > maxAbsence)
                    {
                        maxAbsence = absenceIndex;
                    }
                    sheet.Cells[(2 * i), absenceIndex++].Value = absentRecord.Date;
                }
                int tardIndex = 2;
                foreach (var tardyRecord in this._tardyRecords.Where(r => r.StudentID == this._students[i].ID))
                {
                    if (tardIndex > maxAbsence)
                    {
                        maxAbsence = tardIndex;
                    }
                    sheet.Cells[(2 * i) + 1, tardIndex++].Value = tardyRecord.Date;
                }
            }
            // If no student has any absence or tardy, maxAbsence stays 2 and the column count
            // becomes 3.
            sheet.ColumnCount = maxAbsence + 1;
            // Applied to every date cell in one range, so the whole block shares one date display
            // format with no drop-down button.
            var dateTimeType = new DateTimeCellType()
            {
                DateSeparator = "-",
                DateTimeFormat = DateTimeFormat.ShortDate,
                DropDownButton = false
            };
            sheet.Cells[0, 2, sheet.RowCount - 1, sheet.ColumnCount - 1].CellType = dateTimeType;
            // Every row gets thin gray lines. The second row of each student pair, the Tardy row,
            // gets thickness-2 lines instead, which sets each student's pair apart.
            for (int i = 0; i < sheet.RowCount; i++)
            {
                sheet.Cells[i, 1].Border = new LineBorder(Color.Gray, 1, false, false, true, true);
                sheet.Cells[i, 2, i, sheet.ColumnCount - 1].Border = new LineBorder(Color.Gray, 1, false, false, false, true);
                if (i % 2 == 0)
                {
                    sheet.Cells[i, 0].Border = new LineBorder(Color.Gray, 2, false, false, true, true);
                }
                else
                {
                    sheet.Cells[i, 1].Border = new ComplexBorder(null, null, new ComplexBorderSide(Color.Gray, 1), new ComplexBorderSide(Color.Gray, 2));
                    sheet.Cells[i, 2, i, sheet.ColumnCount - 1].Border = new LineBorder(Color.Gray, 2, false, false, false, true);
                }
            }
        }

        /// <summary>
        /// Called only at Load, on the template sheet, before any generated content exists.
        /// </summary>
        private void ClearData(SheetView sheet)
        {
            sheet.SparklineContainer.Clear();
            sheet.Cells[5, 1, 35, 18].ResetValue();
        }

        /// <summary>
        /// Gives the Data sheet its shape: header rows 1-2 and student rows 3 through Count+2. Gray
        /// borders frame the groups Student (column 0), Assignments (3-8), Assessments (10-14),
        /// scores (16-19) and Referrals/Detentions (21-24). Columns 9, 15 and 20 stay as gaps
        /// between the groups, and the header cells are locked.
        /// </summary>
        private void SetStudentDataSheetProperties(SheetView sheet)
        {
            sheet.Reset();
            sheet.SheetName = "Data";

            // One row above the header, two header rows, one row per student and one spare row
            // below.
            sheet.RowCount = this._students.Count + 5;
            sheet.ColumnCount = 26;

            sheet.Rows[1, 2].Font = new Font("Segoe UI", 10, FontStyle.Bold);
            sheet.Columns[1, sheet.ColumnCount - 1].HorizontalAlignment = CellHorizontalAlignment.Center;
            sheet.Columns[0, sheet.ColumnCount - 1].VerticalAlignment = CellVerticalAlignment.Center;
            sheet.Cells[1, 0].HorizontalAlignment = CellHorizontalAlignment.Center;

            // Student
            sheet.Cells[1, 0].Border = new LineBorder(Color.Gray, 2, true, true, true, true);
            // Inner student rows get side lines, and the last student row, Count+2, also gets the
            // closing line.
            sheet.Cells[3, 0, this._students.Count + 1, 0].Border = new LineBorder(Color.Gray, 2, true, false, true, false);
            sheet.Cells[this._students.Count + 2, 0].Border = new LineBorder(Color.Gray, 2, true, false, true, true);

            // Assignments
            sheet.Columns[8].Width = 140;
            sheet.Cells[1, 3, 1, 7].Border = new LineBorder(Color.Gray, 2, false, true, false, false);
            sheet.Cells[1, 8].Border = new ComplexBorder(new ComplexBorderSide(Color.Gray, 1), new ComplexBorderSide(Color.Gray, 2), new ComplexBorderSide(Color.Gray, 2), new ComplexBorderSide(Color.Gray, 1));
            sheet.Cells[2, 3, 2, 7].Border = new LineBorder(Color.Gray, 1, false, false, false, true);
            sheet.Cells[2, 8, this._students.Count + 1, 8].Border = new ComplexBorder(new ComplexBorderSide(Color.Gray, 1), null, new ComplexBorderSide(Color.Gray, 2), null);
            sheet.Cells[this._students.Count + 2, 3, this._students.Count + 2, 7].Border = new LineBorder(Color.Gray, 2, false, false, false, true);
            sheet.Cells[this._students.Count + 2, 8].Border = new ComplexBorder(new ComplexBorderSide(Color.Gray, 1), null, new ComplexBorderSide(Color.Gray, 2), new ComplexBorderSide(Color.Gray, 2));

            // Assessments
            sheet.Cells[1, 10].Border = new LineBorder(Color.Gray, 2, true, true, true, false);
            sheet.Cells[3, 10, this._students.Count + 1, 10].Border = new LineBorder(Color.Gray, 2, true, false, false, false);
            sheet.Cells[2, 11, 2, 13].Border = new LineBorder(Color.Gray, 1, false, false, false, true);
            sheet.Cells[3, 14, this._students.Count + 1, 14].Border = new LineBorder(Color.Gray, 2, false, false, true, false);
            sheet.Cells[this._students.Count + 2, 11, this._students.Count + 2, 13].Border = new LineBorder(Color.Gray, 2, false, false, false, true);
            sheet.Cells[2, 10].Border = new ComplexBorder(new ComplexBorderSide(Color.Gray, 2), null, null, new ComplexBorderSide(Color.Gray, 1));
            sheet.Cells[2, 14].Border = new ComplexBorder(null, null, new ComplexBorderSide(Color.Gray, 2), new ComplexBorderSide(Color.Gray, 1));
            sheet.Cells[this._students.Count + 2, 14].Border = new LineBorder(Color.Gray, 2, false, false, true, true);
            sheet.Cells[this._students.Count + 2, 10].Border = new LineBorder(Color.Gray, 2, true, false, false, true);
            sheet.Columns[16, 19].Width = 130;
            sheet.Cells[1, 16].Border = new ComplexBorder(new ComplexBorderSide(Color.Gray, 2), new ComplexBorderSide(Color.Gray, 2), null, new ComplexBorderSide(Color.Gray, 1));
            sheet.Cells[1, 17, 1, 18].Border = new ComplexBorder(null, new ComplexBorderSide(Color.Gray, 2), null, new ComplexBorderSide(Color.Gray, 1));
            sheet.Cells[1, 19].Border = new ComplexBorder(null, new ComplexBorderSide(Color.Gray, 2), new ComplexBorderSide(Color.Gray, 2), new ComplexBorderSide(Color.Gray, 1));
            sheet.Cells[3, 16, this._students.Count + 1, 16].Border = new LineBorder(Color.Gray, 2, true, false, false, false);
            sheet.Cells[3, 19, this._students.Count + 1, 19].Border = new LineBorder(Color.Gray, 2, false, false, true, false);
            sheet.Cells[this._students.Count + 2, 17, this._students.Count + 2, 18].Border = new LineBorder(Color.Gray, 2, false, false, false, true);
            sheet.Cells[this._students.Count + 2, 16].Border = new LineBorder(Color.Gray, 2, true, false, false, true);
            sheet.Cells[this._students.Count + 2, 19].Border = new LineBorder(Color.Gray, 2, false, false, true, true);

            // Referrals/Detentions
            sheet.Columns[21, 24].Width = 100;
            sheet.Cells[1, 21].Border = new ComplexBorder(new ComplexBorderSide(Color.Gray, 2), new ComplexBorderSide(Color.Gray, 2), new ComplexBorderSide(Color.Gray, 1), null);
            sheet.Cells[2, 21].Border = new ComplexBorder(new ComplexBorderSide(Color.Gray, 2), null, null, new ComplexBorderSide(Color.Gray, 1));
            sheet.Cells[2, 22].Border = new LineBorder(Color.Gray, 1, false, false, true, true);
            sheet.Cells[1, 23].Border = new LineBorder(Color.Gray, 2, false, true, true, false);
            sheet.Cells[2, 23].Border = new LineBorder(Color.Gray, 1, false, false, false, true);
            sheet.Cells[2, 24].Border = new ComplexBorder(null, null, new ComplexBorderSide(Color.Gray, 2), new ComplexBorderSide(Color.Gray, 1));
            sheet.Cells[3, 21, this._students.Count + 1, 21].Border = new LineBorder(Color.Gray, 2, true, false, false, false);
            sheet.Cells[3, 22, this._students.Count + 1, 22].Border = new LineBorder(Color.Gray, 1, false, false, true, false);
            sheet.Cells[3, 24, this._students.Count + 1, 24].Border = new LineBorder(Color.Gray, 2, false, false, true, false);
            sheet.Cells[this._students.Count + 2, 21].Border = new LineBorder(Color.Gray, 2, true, false, false, true);
            sheet.Cells[this._students.Count + 2, 22].Border = new ComplexBorder(null, null, new ComplexBorderSide(Color.Gray, 1), new ComplexBorderSide(Color.Gray, 2));
            sheet.Cells[this._students.Count + 2, 23].Border = new LineBorder(Color.Gray, 2, false, false, false, true);
            sheet.Cells[this._students.Count + 2, 24].Border = new LineBorder(Color.Gray, 2, false, false, true, true);

            // Locked cells
            sheet.Cells[1, 0, this._students.Count + 2, 0].Locked = true;
            sheet.Cells[1, 3, 2, 8].Locked = true;
            sheet.Cells[1, 10, 2, 14].Locked = true;
            sheet.Cells[1, 16, 1, 19].Locked = true;
            sheet.Cells[1, 21, 2, 24].Locked = true;
        }

        /// <summary>
        /// Fills the Data sheet that SetStudentDataSheetProperties just shaped. Row i+3 holds
        /// student i, and columns D:H and K:O hold scores that the dashboard's formulas and
        /// sparklines read.
        /// </summary>
        private void LoadStudentData(SheetView sheet)
        {

            sheet.AddSpanCell(1, 0, 2, 3);
            sheet.Cells[1, 0].Text = "Student";
            sheet.AddSpanCell(1, 3, 1, 5);
            sheet.Cells[1, 3].Text = "Assignments";
            // SetClipValue splits the tab-separated text across the five cells, numbering the
            // columns 1 through 5.
            sheet.SetClipValue(2, 3, 1, 5, "1\t2\t3\t4\t5");
            sheet.AddSpanCell(1, 8, 2, 1);
            sheet.Cells[1, 8].Text = "Late Assignments";
            sheet.AddSpanCell(1, 10, 1, 5);
            sheet.Cells[1, 10].Text = "Assessments";
            sheet.Cells[1, 10, 2, 14].HorizontalAlignment = CellHorizontalAlignment.Center;
            sheet.Cells[1, 10, 2, 14].Font = new Font("Segoe UI", 10, FontStyle.Bold);
            sheet.SetClipValue(2, 10, 1, 5, "1\t2\t3\t4\t5");
            sheet.AddSpanCell(1, 16, 2, 1);
            sheet.AddSpanCell(1, 17, 2, 1);
            sheet.AddSpanCell(1, 18, 2, 1);
            sheet.AddSpanCell(1, 19, 2, 1);
            sheet.Cells[1, 16].Text = "Current Score";
            sheet.Cells[1, 17].Text = "Current Grade";
            sheet.Cells[1, 18].Text = "Target Score";
            sheet.Cells[1, 19].Text = "Previous Term Score";
            sheet.AddSpanCell(1, 21, 1, 2);
            sheet.AddSpanCell(1, 23, 1, 2);
            sheet.Cells[1, 21].Text = "Referrals";
            sheet.Cells[1, 23].Text = "Detentions";
            // SetClip fills the four referral and detention sub-headers from one tab-separated
            // string.
            sheet.SetClip(2, 21, 1, 4, "Previous Term\tCurrent Term\tPrevious Term\tCurrent Term");

            for (int i = 0; i < this._students.Count; i++)
            {
                sheet.AddSpanCell(i + 3, 0, 1, 3);
                sheet.Cells[i + 3, 0].Text = this._students[i].Name;

                // Every student needs a score record in the selected session; with none,
                // FirstOrDefault gives null and the next member access throws.
                ScoreRecord scoreRecord = this._scoreRecords.Where(r => r.StudentID == this._students[i].ID).FirstOrDefault();

                //Assignments and assessments
                for (int j = 0; j < scoreRecord.AssignmentScores.Count; j++)
                {
                    // The loop runs over AssignmentScores but also indexes AssessmentScores, so
                    // the assessment list must be at least as long. Only five columns are reserved
                    // for each, D:H and K:O.
                    sheet.Cells[i + 3, 3 + j].Value = scoreRecord.AssignmentScores[j];
                    sheet.Cells[i + 3, 10 + j].Value = scoreRecord.AssessmentScores[j];
                }

                //Late Assignments, Referrals, and Detentions
                sheet.Cells[i + 3, 8].Value = scoreRecord.LateAssignmentCount != 0 ? scoreRecord.LateAssignmentCount.ToString() : string.Empty;
                // Counts are stored as text, and a zero count is written as an empty string so
                // that blank cells stand for "none".
                sheet.Cells[i + 3, 21].Value = scoreRecord.PreviousTermReferralCount != 0 ? scoreRecord.PreviousTermReferralCount.ToString() : string.Empty;
                sheet.Cells[i + 3, 22].Value = scoreRecord.CurrentTermReferralCount != 0 ? scoreRecord.CurrentTermReferralCount.ToString() : string.Empty;
                sheet.Cells[i + 3, 23].Value = scoreRecord.PreviousTermDetentionCount != 0 ? scoreRecord.PreviousTermDetentionCount.ToString() : string.Empty;
                sheet.Cells[i + 3, 24].Value = scoreRecord.CurrentTermDetentionCount != 0 ? scoreRecord.CurrentTermDetentionCount.ToString() : string.Empty;

                //Formulas and constants
                sheet.Cells[i + 3, 16].CellType = new NumberCellType()
                {
                    DecimalPlaces = 0,
                };
                // Formula rows are 1-based, so sheet row i+3 is spreadsheet row i+4. The average
                // covers assignments D:H and assessments K:O, and the result lands in column Q.
                sheet.Cells[i + 3, 16].Formula = string.Format("AVERAGE(Data!$D${0}:$H${1}, Data!$K${2}:", (i + 4), (i + 4), (i + 4)) +
                                                   string.Format("$O${0})", (i + 4));
                // Letter grade from the score in column Q of the same row. Example: a score of 85
                // fails the 90 test and passes the 80 test, giving "B"; anything below 60 gives
                // "F".
                sheet.Cells[i + 3, 17].Formula = string.Format("IF($Q${0} >= 90, \"A\", IF($Q${1} >= 80, \"B\", ", (i + 4), (i + 4)) +
                                                   string.Format("IF($Q${0} >= 70, \"C\", IF($Q${1} >= 60, \"D\", \"F\"))))", (i + 4), (i + 4));
                // The target score in column S is also the target range of the score bullet
                // sparkline on the dashboard.
                sheet.Cells[i + 3, 18].Value = scoreRecord.TargetCourseScore;
                sheet.Cells[i + 3, 19].Value = scoreRecord.PreviousCourseScore;
            }
        }

        /// <summary>
        /// Writes one dashboard row per student starting at (row, col). Several columns below are
        /// fixed (6, 7, 9, 10, 14) rather than offsets from col, so they line up only when col is
        /// 2, the value Load and the term handler pass. AddAttendanceSparkline also reads the name
        /// back from column 2.
        /// </summary>
        private void LoadStudentInfo(SheetView sheet, int row, int col)
        {
            // Unlocked so the term selector stays usable when the other cells are locked.
            sheet.Cells["TermComboCell"].Locked = false;
            for (int i = 0; i < this._students.Count; i++)
            {
                //Student Details
                sheet.Cells[row + i, col].Value = this._students[i].Name;
                // Single-letter flags, left blank when the student is not in the group.
                sheet.Cells[row + i, col + 1].Value = this._students[i].EnglishLanguageDeficient ? "E" : string.Empty;
                sheet.Cells[row + i, col + 2].Value = this._students[i].SpecialEdStudent ? "S" : string.Empty;
                // These formulas pull Data columns Q (score), R (grade) and O into the dashboard
                // row for the same student.
                sheet.Cells[row + i, col + 5].Formula = string.Format("Data!$Q${0}", i + 4);
                sheet.Cells[row + i, col + 3].Formula = string.Format("Data!$R${0}", i + 4);
                sheet.Cells[row + i, col + 11].Formula = string.Format("Data!$O${0}", i + 4);

                //Score bullet graph
                BulletSparkline scoreBulletSparkline = new BulletSparkline(sheet, row + i, 6,
                                new SheetCellRange(sheet, row + i, 7, 1, 1),
                                new SheetCellRange(fpSpread.Sheets["Data"], (i + 3), 18, 1, 1));
                // The bullet at column 6 measures the current score, which the formula in column 7
                // (col+5) pulls from Data column Q, against the Target Score cell in Data column
                // S. Each sparkline gets its own group in the sheet's container.
                BulletSparklineGroup scoreBulletSparklineGroup = new BulletSparklineGroup();
                sheet.SparklineContainer.Add(scoreBulletSparklineGroup);
                // This one setting object is reused by the assessment bullet group below.
                var scoreSparklineSetting = new BulletSparklineSetting(0, Color.FromArgb(244, 232, 217), false);
                scoreBulletSparklineGroup.Setting = scoreSparklineSetting;

                scoreBulletSparklineGroup.Renderer = new BulletSparklineRenderer(100, 90, 60, true);
                scoreBulletSparklineGroup.Add(scoreBulletSparkline);

                //Assignments Graph
                this.AddAssignmentSparkline(sheet, row + i, 9, new SheetCellRange(fpSpread.Sheets["Data"], (i + 3), 3, 1, 5),
                                            new DistributionSparklineRenderer());

                //In Class Performance bullet graph
                BulletSparkline assessmentBulletSparkline = new BulletSparkline(sheet, row + i, 10,
                                new SheetCellRange(sheet, row + i, 7, 1, 1),
                                new SheetCellRange(fpSpread.Sheets["Data"], (i + 3), 3, 1, 5));

                // A second bullet at column 10 measures the same score cell against a five-cell
                // range of Data row i+3.
                BulletSparklineGroup assessmentBulletSparklineGroup = new BulletSparklineGroup();
                sheet.SparklineContainer.Add(assessmentBulletSparklineGroup);
                assessmentBulletSparklineGroup.Setting = scoreSparklineSetting;
                assessmentBulletSparklineGroup.Renderer = new BulletSparklineRenderer(100, 90, 60, false);
                assessmentBulletSparklineGroup.Add(assessmentBulletSparkline);


                // Column sparkline of the five assignment scores, placed at col+6 (column 8).
                sheet.AddSparkline(new SheetCellRange(fpSpread.Sheets["Data"], (i + 3), 3, 1, 5), new CellRange(row + i, col + 6, 1, 1), SparklineType.Column, new ExcelSparklineSetting());
                // Late-assignment count from Data column I, placed at col+9 (column 11).
                sheet.Cells[row + i, col + 9].Formula = string.Format("Data!$I${0}", i + 4);

                //Assessments column graph
                sheet.AddSparkline(new SheetCellRange(fpSpread.Sheets["Data"], (i + 3), 10, 1, 5), new CellRange(row + i, col + 10, 1, 1), SparklineType.Column, new ExcelSparklineSetting());
                // The four referral and detention counts, Data columns V to Y, placed at col+13
                // through col+16.
                sheet.Cells[row + i, col + 13].Formula = string.Format("Data!$V${0}", i + 4);
                sheet.Cells[row + i, col + 14].Formula = string.Format("Data!$W${0}", i + 4);
                sheet.Cells[row + i, col + 15].Formula = string.Format("Data!$X${0}", i + 4);
                sheet.Cells[row + i, col + 16].Formula = string.Format("Data!$Y${0}", i + 4);

                //Attendance Graph
                this.AddAttendanceSparkline(sheet, row + i, 14);
            }

            // Called once after the loop because the charts summarize all students' attendance.
            this.AddCharts(sheet);
        }

        /// <summary>
        /// Clears existing charts first, so repeated calls from term changes don't stack copies. It
        /// then labels and places the absence chart over rows 35-38 and the tardiness chart over
        /// rows 39-42, both in column 14.
        /// </summary>
        private void AddCharts(SheetView sheet)
        {
            sheet.Charts.Clear();
            // Heights are set before AddChart measures them, since GetCellRangeLocation sums the
            // current row heights.
            sheet.Rows[35, 42].Height = 30;
            sheet.Cells[37, 14].ResetText();
            sheet.Cells[41, 14].ResetText();

            var labelFont = new Font("Segoe UI", 11, FontStyle.Bold);

            sheet.AddSpanCell(36, 12, 2, 2);
            sheet.Cells[36, 12].Font = labelFont;
            sheet.Cells[36, 12].HorizontalAlignment = CellHorizontalAlignment.Center;
            sheet.Cells[36, 12].VerticalAlignment = CellVerticalAlignment.Center;
            sheet.Cells[36, 12].ResetForeColor();
            sheet.Cells[36, 12].ForeColor = Color.DarkOrange;
            sheet.Cells[36, 12].Text = "Absences";
            sheet.AddSpanCell(40, 12, 2, 2);
            sheet.Cells[40, 12].Font = labelFont;
            sheet.Cells[40, 12].HorizontalAlignment = CellHorizontalAlignment.Center;
            sheet.Cells[40, 12].VerticalAlignment = CellVerticalAlignment.Center;
            sheet.Cells[40, 12].ResetForeColor();
            sheet.Cells[40, 12].ForeColor = Color.DodgerBlue;
            sheet.Cells[40, 12].Text = "Tardiness";

            // Add charts
            this.AddChart(sheet, 35, 14, 38, 14, _absentRecords.Select(r => r as IStudentRecord).ToList(), Color.DarkOrange);
            // Both record types are cast to their shared IStudentRecord interface, so one AddChart
            // can plot either list.
            this.AddChart(sheet, 39, 14, 42, 14, _tardyRecords.Select(r => r as IStudentRecord).ToList(), Color.DodgerBlue);
        }

        /// <summary>
        /// Plots one point per calendar day from term start through term end inclusive, each valued
        /// at the number of records on that day. A Term 1 range in a non-leap year gives 181
        /// points. The chart is sized and positioned to cover the given cell range.
        /// </summary>
        private void AddChart(SheetView sheet, int start_row, int start_col, int end_row, int end_col, List<IStudentRecord> record, Color fillColor)
        {
            int chartWidth, chartHeight;
            // Pixel position and size come from summed row heights and column widths, so any later
            // change to those sizes leaves the chart where it was.
            Point p = GetCellRangeLocation(sheet, start_row, start_col, end_row, end_col, out chartWidth, out chartHeight);

            SpreadChart chart = new SpreadChart();
            // Moving and resizing are turned off so the chart stays over the cell range it was
            // measured against.
            chart.CanMove = FarPoint.Win.Spread.DrawingSpace.Moving.None;
            chart.CanSize = FarPoint.Win.Spread.DrawingSpace.Sizing.None;
            chart.ActionDoing += Chart_ActionDoing;

            chart.Size = new System.Drawing.Size(chartWidth, chartHeight);
            chart.Location = p;
            ChartModel model = new ChartModel();
            YPlotArea yPlotArea = new YPlotArea();
            // Counts are whole numbers, so the Y axis starts at 0 and steps by 1.
            yPlotArea.YAxes[0].MajorGridVisible = false;
            yPlotArea.YAxes[0].AutoMajorUnit = false;
            yPlotArea.YAxes[0].AutoMinimum = false;
            yPlotArea.YAxes[0].Minimum = 0;
            yPlotArea.YAxes[0].MajorUnit = 1;
            yPlotArea.XAxis.LabelVisible = false;
            yPlotArea.XAxis.MajorGridVisible = false;
            yPlotArea.XAxis.MajorTickVisible = false;
            LineSeries lineSeries = new LineSeries();
            lineSeries.PointMarker = new FarPoint.Win.Chart.BuiltinMarker(FarPoint.Win.Chart.MarkerShape.FilledCircle, .2f);
            lineSeries.PointFill = new FarPoint.Win.Chart.SolidFill(fillColor);
            lineSeries.SmoothedLine = true;
            lineSeries.LineBorder = new FarPoint.Win.Chart.SolidLine(fillColor, .5f);

            DateTime date = _termStartDate;
            while (date <= _termEndDate)
            {
                // Matching uses exact DateTime equality with midnight values, so a record whose
                // Date carries a time of day is never counted.
                lineSeries.Values.Add((double)record.Where(r => r.Date == date).Count());
                date = date.AddDays(1);
            }

            // Add the line series to the plot area.
            yPlotArea.Series.Add(lineSeries);

            // Add the plot area.       
            model.PlotAreas.Add(yPlotArea);

            // Add the chart model to the shape.        
            chart.Model = model;

            // Add the chart to the sheet view.     
            sheet.Charts.Add(chart);
        }

        /// <summary>
        /// The top-left point is the sum of the heights of rows before start_row and the widths of
        /// columns before start_col; the size sums the range inclusively. The result is inset by 2
        /// pixels and shrunk by 5. Example: rows 35-38 at height 30 give h=120, returned as height
        /// 115; the zero-width column 0 adds nothing to x.
        /// </summary>
        private Point GetCellRangeLocation(SheetView sheet, int start_row, int start_col, int end_row, int end_col, out int width, out int height)
        {
            float x = 0f;
            float y = 0f;
            for (int i = 0; i < start_row; i++)
            {
                y += sheet.Rows[i].Height;
            }
            for (int i = 0; i < start_col; i++)
            {
                x += sheet.Columns[i].Width;
            }
            float w = 0f;
            float h = 0f;
            for (int i = start_row; i <= end_row; i++)
            {
                h += sheet.Rows[i].Height;
            }
            for (int i = start_col; i <= end_col; i++)
            {
                w += sheet.Columns[i].Width;
            }
            width = (int)w - 5;
            height = (int)h - 5;
            return new Point((int)x + 2, (int)y + 2);
        }

        /// <summary>
        /// Wraps one distribution sparkline over a 1x5 data range in its own group, which is added
        /// to the sheet's container so that the term handler's Clear removes it.
        /// </summary>
        private void AddAssignmentSparkline(SheetView sheet, int row, int col, SheetCellRange cellRange, FarPoint.Win.Spread.ISparklineRenderer renderer)
        {
            DistributionSparkline distributionSparkline = new DistributionSparkline(sheet, row, col, cellRange, null);

            DistributionSparklineGroup distributionSparklineGroup = new DistributionSparklineGroup();
            sheet.SparklineContainer.Add(distributionSparklineGroup);
            distributionSparklineGroup.Setting = new DistributionSparklineSetting();
            distributionSparklineGroup.Renderer = renderer;

            distributionSparklineGroup.Add(distributionSparkline);
        }

        /// <summary>
        /// Finds the student by the name in column 2 of the dashboard row, which LoadStudentInfo
        /// has just written. The sparkline ranges start at column 2 of the student's Attendance
        /// rows and are as wide as the student's absence and tardy counts, which matches how
        /// LoadStudentAttendance wrote the dates from the same filtered lists.
        /// </summary>
        private void AddAttendanceSparkline(SheetView sheet, int row, int col)
        {
            string studentName = sheet.Cells[row, 2].Value as string;

            //row offset on Attendance sheet for student
            int attendanceStudentRowIndex = this.GetAttendanceRowIndexForStudent(studentName);
            // Lookups go by name, so with duplicate names both this and
            // GetAttendanceRowIndexForStudent resolve to the first matching student.
            int studentID = this._students.Where(stu => stu.Name == studentName).First().ID;

            int absenceCount = this._absentRecords.Where(r => r.StudentID == studentID).Count();
            int tardyCount = this._tardyRecords.Where(r => r.StudentID == studentID).Count();

            DistributionSparkline sparkline = new DistributionSparkline(sheet, row, col,
                new SheetCellRange(fpSpread.Sheets["Attendance"], attendanceStudentRowIndex, 2, 1, absenceCount),
                new SheetCellRange(fpSpread.Sheets["Attendance"], attendanceStudentRowIndex + 1, 2, 1, tardyCount));

            DistributionSparklineGroup group = new DistributionSparklineGroup();
            sheet.SparklineContainer.Add(group);
            group.Setting = new DistributionSparklineSetting();
            // The renderer receives the term range, so the sparkline is built for the selected
            // term.
            group.Renderer = new AttendanceSparklineRenderer(_termStartDate, _termEndDate);

            group.Add(sparkline);
        }

        /// <summary>
        /// Scans the name cell of each two-row block on the Attendance sheet and returns that
        /// block's first row, 2*i; it returns -1 when no block matches.
        /// </summary>
        private int GetAttendanceRowIndexForStudent(string studentName)
        {
            SheetView attendanceSheet = fpSpread.Sheets["Attendance"];
            for (int i = 0; i < this._students.Count; i++)
            {
                if (attendanceSheet.Cells[2 * i, 0].Text == studentName)
                {
                    return 2 * i;
                }
            }
            return -1;
        }

        /// <summary>
        /// The components container is disposed only when disposing managed resources and when it
        /// was created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the spreadsheet, docks it to fill the base class's pnlMain, and gives it one
        /// starting sheet. ReferenceStyle is assigned twice; the later assignment wins and leaves
        /// the A1 style, the style in which the formulas built elsewhere are written.
        /// </summary>
        private void InitializeComponent()
        {
            this.fpSpread = new FarPoint.Win.Spread.FpSpread();
            this.fpSpread_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread_Sheet1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.fpSpread);
            // 
            // fpSpread
            // 
            this.fpSpread.AccessibleDescription = "";
            this.fpSpread.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpSpread.Location = new System.Drawing.Point(0, 0);
            this.fpSpread.Name = "fpSpread";
            this.fpSpread.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpSpread_Sheet1});
            this.fpSpread.Size = new System.Drawing.Size(477, 487);
            this.fpSpread.TabIndex = 0;
            // 
            // fpSpread_Sheet1
            // 
            this.fpSpread_Sheet1.Reset();
            this.fpSpread_Sheet1.SheetName = "Sheet1";
            this.fpSpread_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpSpread_Sheet1.ColumnFooter.DefaultStyle.BackColor = System.Drawing.Color.Empty;
            this.fpSpread_Sheet1.ColumnFooter.DefaultStyle.ForeColor = System.Drawing.Color.Empty;
            this.fpSpread_Sheet1.ColumnFooterSheetCornerStyle.BackColor = System.Drawing.Color.Empty;
            this.fpSpread_Sheet1.ColumnFooterSheetCornerStyle.ForeColor = System.Drawing.Color.Empty;
            this.fpSpread_Sheet1.ColumnHeader.DefaultStyle.BackColor = System.Drawing.Color.Empty;
            this.fpSpread_Sheet1.ColumnHeader.DefaultStyle.ForeColor = System.Drawing.Color.Empty;
            this.fpSpread_Sheet1.RowHeader.DefaultStyle.BackColor = System.Drawing.Color.Empty;
            this.fpSpread_Sheet1.RowHeader.DefaultStyle.ForeColor = System.Drawing.Color.Empty;
            this.fpSpread_Sheet1.SheetCornerStyle.BackColor = System.Drawing.Color.Empty;
            this.fpSpread_Sheet1.SheetCornerStyle.ForeColor = System.Drawing.Color.Empty;
            this.fpSpread_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // StudentDashboardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "StudentDashboardControl";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread_Sheet1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
