using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Spread.Common.Features.Sample;
using Spread.Common.DataStore;
using Spread.Common.DataStore.DataSourceEntities;
using Spread.Common.DataStore.Models;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread;
using System.Globalization;

namespace GrapeCity.StudentCalendar
{
	/// <summary>
	/// Student Calendar Sample
	/// 
	/// Each month sheet is divided into three sections
	/// 
	/// 1) Calendar - Date cells are filled with formulas relative to the calendar year
	/// 2) Weekly Schedule - Hours and subjects for the week
	/// 3) Assignments - Assignments of the month grouped by day of the week
	/// 
	/// </summary>
	public partial class StudentCalendarControl : BaseSampleControl
	{
		private DateTimeFormatInfo _dateTimeFormatInfo;
		private StudentCalendarDataSource _dataSource;
		private List<ScheduleEntry> _schedule;
		private List<Assignment> _assignments;

		public StudentCalendarControl()
		{
			InitializeComponent();
			// A new DateTimeFormatInfo is culture-invariant, so month names stay English and must
			// match the template's sheet names.
			this._dateTimeFormatInfo = new DateTimeFormatInfo();
			this._dataSource = new DataService().StudentCalendarDataSource;
			this._schedule = this._dataSource.GetSchedule();
			// Assignments start from the current year, the same year that AddCalendarToSheet
			// writes into January.
			this._assignments = this._dataSource.GetAssignments(DateTime.Now.Year);

			Load += Form1_Load;
			fpSpread.Change += FpSpread_Change;
		}

		private void FpSpread_Change(object sender, ChangeEventArgs e)
		{
			SheetView sheet = this.fpSpread.Sheets[e.View.ActiveSheetIndex];

			// If January has changed and the year has changed
			if(sheet.SheetName == "January" 
				&& e.Row == 1
				&& e.Column == 13)
			{
				bool success = false;
				int year = -1;

				success = int.TryParse(sheet.Cells[e.Row, e.Column].Text, out year);

				DateTime dateTime = DateTime.MinValue;
				success = success && DateTime.TryParse($"1/1/{year}", out dateTime);

				for(int i = 1; i <= 12; i++)
				{
					if (success)
					{
						this._assignments = this._dataSource.GetAssignments(year);
						this.AddAssignmentsToSheet(i);
					}
				}
			}
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			// Layout stays suspended while all sheets are filled, so they are not redrawn cell by
			// cell.
			this.fpSpread.SuspendLayout();
			this.fpSpread.OpenExcel("Template\\StudentCalendar.xlsx");
			this.fpSpread.TabStripInsertTab = false;

			for (int i = 0; i < this.fpSpread.Sheets.Count; i++)
			{
				// Sheet i is taken to be month i + 1, so the template's sheets must be in calendar
				// order.
				SetSheetProperties(this.fpSpread.Sheets[i]);
				AddCalendarToSheet(i + 1);
				AddAssignmentsToSheet(i + 1);
			}
			this.fpSpread.ResumeLayout(true);
		}

		private void SetSheetProperties(SheetView sheet)
		{
			// Hide headers and gridlines
			sheet.ColumnHeader.Visible = false;
			sheet.RowHeader.Visible = false;
			sheet.HorizontalGridLine = new GridLine(GridLineType.None);
			sheet.VerticalGridLine = new GridLine(GridLineType.None);
		}

		private void AddCalendarToSheet(int month)
		{
			if (month < 1 || month > 12)
			{
				throw new ArgumentException("month must be between 1 and 12");
			}

			// Programatically get month and find the corresponding sheet
			string sheetName = this._dateTimeFormatInfo.MonthNames[month - 1];
			SheetView sheetView = this.fpSpread.Sheets.Find(sheetName);

			if (sheetView == null)
			{
				throw new Exception($"Could not find sheet for the month of {sheetName}");
			}

			// Set the date custom format
			DateTimeCellType dateCellType = new DateTimeCellType();
			dateCellType.DateTimeFormat = DateTimeFormat.Custom;
			dateCellType.UserDefinedFormat = "d";

			// Set the year in column 13. Every sheet will calculate off this year
			int year = DateTime.Now.Year;
			if(month == 1)
			{
				// Only January holds the year, and it is unlocked so it can be edited.
				// FpSpread_Change watches exactly this cell, row 1, column 13.
				sheetView.Cells[1, 13].Value = year;
				sheetView.Cells[1, 13].Locked = false;
			}

			// Set month to column 1
			sheetView.Cells[1, 1].Value = month;

			sheetView.Cells[6, 1].Value = this._dateTimeFormatInfo.AbbreviatedMonthNames[month - 1];

			// Generate Calendar Formulas. 
			int row = 3;
			int column = 2;
			int dayCount = 1;
			// 42 cells always cover a month, since a 31-day month starting on Saturday needs 6 +
			// 31 = 37 cells.
			for (int y = 0; y < 6; y++) // 6 is the # of rows the month will fill considering first months day and length
			{
				for (int x = 0; x < 7; x++)
				{
					// WEEKDAY returns 1 for Sunday, so the cell with dayCount 1 is the Sunday on
					// or before the 1st. If the 1st is a Wednesday (WEEKDAY 4), that cell is the
					// 1st minus 3 days, and the 1st lands in the fourth column.
					sheetView.Cells[row + y, column + x].Formula = $"DATE(CALENDARYEAR, {month}, 1) - " + $"WEEKDAY(DATE(CALENDARYEAR, {month}, 1)) + {dayCount++}";
					sheetView.Cells[row + y, column + x].CellType = dateCellType;
				}
			}

			// Add the weekly schedule
			AddWeeklySchedule(sheetView);
		}

		private void AddAssignmentsToSheet(int month)
		{
			if (month < 1 || month > 12)
			{
				throw new ArgumentException("month must be between 1 and 12");
			}

			// Programatically get month and find the corresponding sheet
			string sheetName = this._dateTimeFormatInfo.MonthNames[month - 1];
			SheetView sheetView = this.fpSpread.Sheets.Find(sheetName);

			if (sheetView == null)
			{
				throw new Exception($"Could not find sheet for the month of {sheetName}");
			}

			// Clear column 11 and 12
			sheetView.Cells[3, 11, 31, 12].ResetValue();
			sheetView.ClearRange(3, 11, 29, 2, true);

			// Get assignments for this month
			List<Assignment> assignments = this._assignments.Where(asgnmt => asgnmt.Date.Month == month).ToList();
			int row = 3;
			int column = 11;
			// Order by day of the week
			for (DayOfWeek day = DayOfWeek.Monday; day < DayOfWeek.Saturday; day++)
			{
				List<Assignment> weekAssignments = assignments.Where(asgnmt => asgnmt.Date.DayOfWeek == day).ToList();
				// No more than five assignments per weekday are written, which leaves one spacer
				// row per block.
				for (int i = 0; i < Math.Min(weekAssignments.Count, 5); i++)
				{
					sheetView.Cells[row + i, column].Value = weekAssignments[i].Date.Day;
					sheetView.Cells[row + i, column + 1].Value = weekAssignments[i].Description;
				}
				row += 6;
			}
		}

		private void AddWeeklySchedule(SheetView sheet)
		{
			int row = 13;
			int col = 1;
			for (int i = 0; i < this._schedule.Count; i++)
			{
				// Each group of five entries takes a pair of rows, hour above subject, starting at
				// row 13. Entries 0 to 4 go to columns 1, 2, 4, 6 and 8, and entry 5 starts again
				// at row 15, column 1.
				sheet.Cells[row + (i / 5) * 2, col].Value = $"{this._schedule[i].Hour:00}:00";
				sheet.Cells[row + (i / 5) * 2 + 1, col].Value = this._schedule[i].Subject;

				// The first entry of each group advances one column and the others advance two.
				col += i % 5 == 0 ? 1 : 2;

				if ((i + 1) % 5 == 0)
				{
					col = 1;
				}
			}
		}
	}
}
