/*
 * Shows a month-by-month absence grid in a FarPoint Spread sheet. It has one row for each employee
 * active on the first of the chosen month and one column for each day. The codes S, V, P, C1 and
 * C2 are colored by conditional rules and counted by COUNTIF formulas. On Load the fixed header
 * rows 0–6 are built once and the employee and absence lists are read through DataService.
 * UpdateDateHeaderAndDateTable then expands the absence date ranges into mainTable, and
 * UpdateDataOnSpread copies that table into the sheet and adds a totals footer; picking a month or
 * year in the combo cells repeats those two calls. Each edit of a day cell runs
 * SaveChangesBackToList, which turns the month's cells back into single days and splits, trims,
 * extends or merges the date-range records in absenceSheduleList. That list is written to
 * Data/AbsenceSchedule.json when the control's handle is destroyed.
 */
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Data;
using FarPoint.Win.Spread.Model;
using Spread.Common.DataStore;
using Spread.Common.DataStore.Models;
using Spread.Common.Features.Sample;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace GrapeCity.EmployeeAbsenceSchedule
{
    /// <summary>
    /// Represents a class that provides methods to render the sample control in Absence Schedule sample.
    /// </summary>
    public class AbsenceScheduleControl : BaseSampleControl
    {

        #region Fields
        /// <summary>
        /// <see cref="DataTable"/>
        /// </summary>
        private DataTable mainTable = new DataTable();

        /// <summary>
        /// <see cref="DataService"/>
        /// </summary>
        private DataService _dataService;

        /// <summary>
        /// <see cref="FpSpread"/>
        /// </summary>
        private FpSpread fpSpread;

        /// <summary>
        /// <see cref="ComboBoxCellType"/>
        /// </summary>
        private ComboBoxCellType cmbocellMonth;

        /// <summary>
        /// <see cref="ComboBoxCellType"/>
        /// </summary>
        private ComboBoxCellType cmbocellYear;

        /// <summary>
        /// <see cref="UnaryComparisonConditionalFormattingRule"/>
        /// </summary>
        private UnaryComparisonConditionalFormattingRule sRule, vRule, pRule, c1Rule, c2Rule;

        /// <summary>
        /// <see cref="ConditionalFormatting"/>
        /// </summary>
        private ConditionalFormatting cf;

        /// <summary>
        /// <see cref="int"/>
        /// </summary>
        private int selectedYr = 2018, selectedMonth = 1;

        /// <summary>
        /// <see cref="List{T}"/>
        /// </summary>
        private List<Employee> empList;

        /// <summary>
        /// <see cref="List{T}"/>
        /// </summary>
        private List<AbsenceSchedule> absenceSheduleList;

        /// <summary>
        /// <see cref="List{T}"/>
        /// </summary>
        private List<string> month;

        /// <summary>
        /// <see cref="List{T}"/>
        /// </summary>
        private List<string> year;



        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes the <see cref="AbsenceScheduleControl"/> class.
        /// </summary>
        public AbsenceScheduleControl()
        {
            InitializeComponent();

            // Only creates the Spread and places it in pnlMain; all sheet setup waits for Load,
            // where the data service and the lists are created.
            AddUIControls();
            Load += AbsenceSchedule_Load;
        }

        /// <summary>
        /// Used to handle close event and save the data to json file.
        /// </summary>
        /// <param name="sender">The object which raises the event.</param>
        /// <param name="e">The parameters.</param>
        private void AbsenceSchedule_HandleDestroyed(object sender, EventArgs e)
        {
            // Writes the whole in-memory absence list to Data/AbsenceSchedule.json, a path
            // relative to the working directory. The list includes the edits merged by
            // SaveChangesBackToList for every month shown.
            _dataService.JsonDataSource.SaveObjectToJsonFile(Path.Combine("Data", "AbsenceSchedule.json"), absenceSheduleList);
        }

        /// <summary>
        /// Used to Load control.
        /// </summary>
        /// <param name="sender">The object which raises the event.</param>
        /// <param name="e">The parameters.</param>
        private void AbsenceSchedule_Load(object sender, EventArgs e)
        {
            // Created in Load rather than in the constructor; the list reads below and the save in
            // the handle-destroyed handler both depend on it.
            _dataService = new DataService();

            // 35 columns make up the layout: hidden id column 0, name column 1, 31 day columns
            // 2–32, and columns 33–34 for the totals and the combo boxes. The chained assignment
            // also keeps the count in colCnt.
            int colCnt= fpSpread.Sheets[0].Columns.Count = 35;
            // Rows 0–6 are the fixed header: title, key, summary band, weekday row and day-number
            // row. Freezing all seven keeps them in view while the data rows from row 7 scroll.
            int rowCont = fpSpread.Sheets[0].Rows.Count = 7;
            fpSpread.Sheets[0].FrozenRowCount = 7;

            // Hides the grid lines in the title, key and summary rows 0–4.
            fpSpread.ActiveSheet.Rows[0, 4].Border = new FarPoint.Win.LineBorder(Color.Transparent, 1);

            // Lets long text such as the title and legend labels spill into empty neighbouring
            // cells.
            fpSpread.AllowCellOverflow = true;
            fpSpread.AllowEditOverflow = true;

            AddEventHandlers();
            SetCellText();
            SetAlignmentForSpecificCells();
            // First pass locks header rows 0–6 and the two right-hand columns, but leaves the
            // combo cells in row 4, columns 33–34, editable.
            SetEditingToFalseForCells();

            // Both lists stay in fields for the control's lifetime. SaveChangesBackToList edits
            // absenceSheduleList in place, and the handle-destroyed handler writes it back.
            empList = _dataService.JsonDataSource.GetAllEmployees();
            absenceSheduleList = _dataService.JsonDataSource.GetAbsenceScheduleList();

            SetColumnsRowsVisibility();
            SetRowsHieghtAndColumnWidth(rowCont, colCnt);
            SetAlignmentforAllRows();
            SetCellSpans();
            SetScrollBars();
            SetColor();
            SetFont();
            // Puts the labels in row 3 and the two combo cells in row 4, month at column 33 and
            // year at column 34. It also creates the month and year lists that
            // FpSpread_ComboSelChange looks up.
            AddComboBox(3, 33);
            // The rules must exist before UpdateDataOnSpread runs, because its
            // SetConditionalFormatting attaches them to the sheet.
            CreateCondionalRules();
            // Builds the table for selectedMonth/selectedYr and then copies it into the sheet.
            // This pair of calls is repeated whenever a combo selection changes.
            UpdateDateHeaderAndDateTable(new DateTime(selectedYr, selectedMonth, 1), empList, absenceSheduleList);
            UpdateDataOnSpread();

            // Applies the lock settings again now that the data rows and the footer row have been
            // added.
            SetEditingToFalseForCells();

        }

        /// <summary>
        /// Method is used to perform any actions after any changes are made to the cell.
        /// </summary>
        /// <param name="sender">The object which raises the event.</param>
        /// <param name="e">The parameters.</param>
        private void FpSpread_Change(object sender, ChangeEventArgs e)
        {
            // Accepts only data rows, from 7 up to the row before the footer, and day columns from
            // 2 up to Columns.Count - 3, which is 32 with 35 columns. Edits to names, totals,
            // combos or the footer are ignored.
            if (e.Row <= fpSpread.Sheets[0].Rows.Count - 2 && e.Row >= 7 &&
                 e.Column <= fpSpread.Sheets[0].Columns.Count - 3 && e.Column >= 2)
            {
                // Normalizes the entry, so " v" becomes "V". The conditional rules and the COUNTIF
                // formulas match only the exact uppercase codes.
                fpSpread.Sheets[0].Cells[e.Row, e.Column].Text = fpSpread.Sheets[0].Cells[e.Row, e.Column].Text.Trim().ToUpper();

                // Reconciles the whole month from mainTable against absenceSheduleList, not just
                // the edited cell.
                SaveChangesBackToList();
            }
        }

        /// <summary>
        /// Method is used to update the month and year on the spread by accepting the selection from combobox.
        /// </summary>
        /// <param name="sender">The object which raises the event.</param>
        /// <param name="e">The parameters.</param>
        private void FpSpread_ComboSelChange(object sender, EditorNotifyEventArgs e)
        {
            // One handler serves both combo cells, so the selected text is tested against both the
            // month list and the year list.
            string selectedItem = (e.EditingControl as FarPoint.Win.FpCombo).SelectedItem.ToString();

            // A month name sets the 1-based month: "March" is at index 2, giving 3. A year string
            // is not in the month list, so it leaves the month as it was.
            selectedMonth = month.IndexOf(selectedItem) >= 0 ? month.IndexOf(selectedItem) + 1 : selectedMonth;
            // A year string found in the year list is parsed to the year; a month name leaves
            // selectedYr unchanged.
            selectedYr = year.IndexOf(selectedItem) >= 0 ? Convert.ToInt32(year[year.IndexOf(selectedItem)]) : selectedYr;

            // The old mainTable is replaced here; its cell changes reach absenceSheduleList only
            // through the Change handler.
            UpdateDateHeaderAndDateTable(new DateTime(selectedYr, selectedMonth, 1), empList, absenceSheduleList);
            UpdateDataOnSpread();
        }

        /// <summary>
        /// Perform any actions necessary to establish the UI.
        /// </summary>
        private void AddUIControls()
        {
            fpSpread = new FpSpread(LegacyBehaviors.None);
            // Starts from an empty sheet collection and adds a single SheetView, so Sheets[0] and
            // ActiveSheet refer to the same sheet throughout.
            fpSpread.Sheets.Clear();
            fpSpread.Sheets.Add(new SheetView());

            fpSpread.Dock = DockStyle.Fill;
            this.pnlMain.Controls.Add(this.fpSpread);
        }

        /// <summary>
        /// Perform any actions necessary to Add Event Handlers.
        /// </summary>
        private void AddEventHandlers()
        {
            fpSpread.ComboSelChange += new EditorNotifyEventHandler(FpSpread_ComboSelChange);
            fpSpread.Change += new ChangeEventHandler(FpSpread_Change);
            // Registered only in Load, so the save in this handler can run only after Load has
            // created _dataService.
            HandleDestroyed += new EventHandler(AbsenceSchedule_HandleDestroyed);
        }

        /// <summary>
        /// Method is used to Set Editing To False For specific cells.
        /// </summary>
        private void SetEditingToFalseForCells()
        {
            // Locks header rows 0–6 and columns 33–34. The next line unlocks cells (4, 33) and (4,
            // 34), the month and year combos, so the selectors stay usable while the rest of the
            // header stays read-only.
            fpSpread.Sheets[0].Rows[0, 6].Locked = true;
            fpSpread.Sheets[0].Columns[fpSpread.Sheets[0].ColumnCount - 2, fpSpread.Sheets[0].ColumnCount - 1].Locked = true;
            fpSpread.Sheets[0].Cells[4, fpSpread.Sheets[0].ColumnCount - 2, 4, fpSpread.Sheets[0].ColumnCount - 1].Locked = false;
        }

        /// <summary>
        /// Method is used to set alignment and padding for specific cells.
        /// </summary>
        private void SetAlignmentForSpecificCells()
        {
            // The legend labels at columns 3, 8, 13, 18 and 23 each sit in a four-column span from
            // SetCellSpans. Cell (6, 33) is the "Total Days" header written by UpdateFooter.
            fpSpread.Sheets[0].Cells[2, 3, 2, 3].HorizontalAlignment = CellHorizontalAlignment.Left;
            fpSpread.Sheets[0].Cells[2, 8, 2, 8].HorizontalAlignment = CellHorizontalAlignment.Left;
            fpSpread.Sheets[0].Cells[2, 13, 2, 13].HorizontalAlignment = CellHorizontalAlignment.Left;
            fpSpread.Sheets[0].Cells[2, 18, 2, 18].HorizontalAlignment = CellHorizontalAlignment.Left;
            fpSpread.Sheets[0].Cells[2, 23, 2, 23].HorizontalAlignment = CellHorizontalAlignment.Left;
            fpSpread.Sheets[0].Cells[6, 33, 6, 33].HorizontalAlignment = CellHorizontalAlignment.Left;

            // The same cells get a left padding of 5 so the left-aligned text does not touch the
            // cell edge.
            fpSpread.Sheets[0].Cells[2, 3, 2, 3].CellPadding.Left = 5;
            fpSpread.Sheets[0].Cells[2, 8, 2, 8].CellPadding.Left = 5;
            fpSpread.Sheets[0].Cells[2, 13, 2, 13].CellPadding.Left = 5;
            fpSpread.Sheets[0].Cells[2, 18, 2, 18].CellPadding.Left = 5;
            fpSpread.Sheets[0].Cells[2, 23, 2, 23].CellPadding.Left = 5;
            fpSpread.Sheets[0].Cells[6, 33, 6, 33].CellPadding.Left = 5;
        }

        /// <summary>
        /// Method is used to set text for specific cells.
        /// </summary>
        private void SetCellText()
        {
            // SetCellSpans stretches this title over rows 0–1 and columns 1–34.
            fpSpread.Sheets[0].Cells[0, 1].Text = "Employee Absence Schedule";
            fpSpread.Sheets[0].Cells[2, 1].Text = "Absence Type Key";

            // Legend pairs put the code in columns 2, 7, 12, 17 and 22 and its label in the next
            // column. The codes are the same values the conditional rules color and the formulas
            // count.
            fpSpread.Sheets[0].Cells[2, 2].Text = "V";
            fpSpread.Sheets[0].Cells[2, 3].Text = "Vacation";
            fpSpread.Sheets[0].Cells[2, 7].Value = "P";
            fpSpread.Sheets[0].Cells[2, 8].Text = "Personal";
            fpSpread.Sheets[0].Cells[2, 12].Value = "S";
            fpSpread.Sheets[0].Cells[2, 13].Text = "Sick";
            fpSpread.Sheets[0].Cells[2, 17].Text = "C1";
            fpSpread.Sheets[0].Cells[2, 18].Text = "Custom 1";
            fpSpread.Sheets[0].Cells[2, 22].Text = "C2";
            fpSpread.Sheets[0].Cells[2, 23].Text = "Custom 2";


            fpSpread.Sheets[0].Cells[4, 1].Text = "Summary";
            // SetCellSpans spreads this caption over columns 2–32, above the day columns.
            fpSpread.Sheets[0].Cells[4, 2].Text = "Dates of Absence";
        }

        /// <summary>
        /// Method is used to set  row heights and columns widths for specific rows/columns.
        /// </summary>
        private void SetRowsHieghtAndColumnWidth(int rowCont, int colCnt)
        {
            // Title row 0 is 70 high and summary row 4 is 40 high; SetRowHeight sets the data row
            // heights later.
            fpSpread.Sheets[0].Rows[0].Height = 70;
            fpSpread.Sheets[0].Rows[4].Height = 40;

            fpSpread.Sheets[0].Columns[1].Width = 150;
            // Sets columns 2–33 to 30, then the next line widens columns 33–34 to 100, so only the
            // day columns 2–32 keep width 30.
            fpSpread.Sheets[0].Columns[2, colCnt - 2].Width = 30;
            fpSpread.Sheets[0].Columns[colCnt - 2, colCnt - 1].Width = 100;
        }

        /// <summary>
        /// Method is used to add span cells.
        /// </summary>
        private void SetCellSpans()
        {
            // AddSpanCell takes the row, column, row count and column count; the title covers rows
            // 0–1 and columns 1–34.
            fpSpread.Sheets[0].AddSpanCell(0, 1, 2, 34);
            // Each legend label spans four columns, for example 3–6, so the next code lands at
            // column 7.
            fpSpread.Sheets[0].AddSpanCell(2, 3, 1, 4);
            fpSpread.Sheets[0].AddSpanCell(2, 8, 1, 4);
            fpSpread.Sheets[0].AddSpanCell(2, 13, 1, 4);
            fpSpread.Sheets[0].AddSpanCell(2, 18, 1, 4);
            fpSpread.Sheets[0].AddSpanCell(2, 23, 1, 4);
            // Thirty-one columns starting at 2 cover 2–32, exactly the day columns.
            fpSpread.Sheets[0].AddSpanCell(4, 2, 1, 31);
            // Merges columns 33–34 in rows 5 and 6, matching the per-row spans UpdateFooter adds
            // from row 7 down.
            fpSpread.Sheets[0].AddSpanCell(5, 33, 1, 2);
            fpSpread.Sheets[0].AddSpanCell(6, 33, 1, 2);
        }

        /// <summary>
        /// Method is used to set columns and rows visibility.
        /// </summary>
        private void SetColumnsRowsVisibility()
        {
            fpSpread.Sheets[0].ColumnHeader.Visible = false;
            fpSpread.Sheets[0].RowHeader.Visible = false;
            // Column 0 receives EmpId from mainTable and is hidden; SaveChangesBackToList still
            // reads the id from the table's first column.
            fpSpread.Sheets[0].Columns[0].Visible = false;
        }

        /// <summary>
        /// Method is used to set scrollbar polices.
        /// </summary>
        private void SetScrollBars()
        {
            fpSpread.HorizontalScrollBarPolicy = ScrollBarPolicy.AsNeeded;
            fpSpread.VerticalScrollBarPolicy = ScrollBarPolicy.AsNeeded;
        }

        /// <summary>
        /// Method is used to set back and fore colors for specific cells.
        /// </summary>
        private void SetColor()
        {
            // Shades the key row, the summary band and the name column in two greys.
            fpSpread.Sheets[0].Rows[2].BackColor = Color.FromArgb(187, 189, 178);
            fpSpread.Sheets[0].Rows[3].BackColor = Color.FromArgb(198, 198, 198);
            fpSpread.Sheets[0].Rows[4].ForeColor = Color.DarkRed;
            fpSpread.Sheets[0].Rows[4].BackColor = Color.FromArgb(187, 189, 178);
            fpSpread.Sheets[0].Columns[1].BackColor = Color.FromArgb(198, 198, 198);
            fpSpread.Sheets[0].Cells[3, 1].BackColor = Color.FromArgb(187, 189, 178);
            // Rows 5–6 in column 1 and columns 33–34 use the darker grey, and the border on the
            // column 1 cells is hidden.
            fpSpread.Sheets[0].Cells[5, 33, 6, 34].BackColor = Color.FromArgb(187, 189, 178);
            fpSpread.Sheets[0].Cells[5, 1, 6, 1].BackColor = Color.FromArgb(187, 189, 178);
            // The day-number row 6 gets white text on a dark background across the day columns.
            fpSpread.Sheets[0].Cells[6, 2, 6, 32].ForeColor = Color.White;
            fpSpread.Sheets[0].Cells[6, 2, 6, 32].BackColor = Color.FromArgb(67, 38, 32);
            fpSpread.Sheets[0].Cells[5, 1, 6, 1].Border = new FarPoint.Win.LineBorder(Color.Transparent, 1);
            // Data rows alternate between two light shades.
            fpSpread.Sheets[0].AlternatingRows.Count = 2;
            fpSpread.Sheets[0].AlternatingRows[0].BackColor = Color.WhiteSmoke;
            fpSpread.Sheets[0].AlternatingRows[1].BackColor = Color.Gainsboro;
        }

        /// <summary>
        /// Method is used to set fonts for specific cells.
        /// </summary>
        private void SetFont()
        {
            // Sets a base 9-point font for the control; the title row and the summary band get
            // larger bold fonts.
            fpSpread.Font = new Font("MS Sans Serif", 9, FontStyle.Regular);

            fpSpread.Sheets[0].Rows[0].Font = new Font("MS Sans Serif", 18, FontStyle.Bold);
            fpSpread.Sheets[0].Rows[4].Font = new Font("MS Sans Serif", 10, FontStyle.Bold);
        }

        /// <summary>
        /// Method is used to save changes into absenceSheduleList.
        /// </summary>
        private void SaveChangesBackToList()
        {
            // First pass turns each day cell holding a valid code, compared case-insensitively,
            // into a one-day AbsenceSchedule for the shown month. Its Type keeps the cell text as
            // it stands.
            List<AbsenceSchedule> temp = new List<AbsenceSchedule>();

            foreach (DataRow dr in mainTable.Rows)
            {
                // ItemArray holds EmpId, Name, D1, D2 and so on. j starts at -1 and is incremented
                // after each item, so it equals the day number. j > 0 skips EmpId (j = -1) and
                // Name (j = 0), and item index 2 gives day 1.
                int j = -1;
                foreach (var item in dr.ItemArray)
                {
                    if (j > 0)
                    {
                        if (item.ToString().ToLower() == "s" || item.ToString().ToLower() == "v" || item.ToString().ToLower() == "p" ||
                            item.ToString().ToLower() == "c1" || item.ToString().ToLower() == "c2")
                        {
                            AbsenceSchedule sc = new AbsenceSchedule()
                            {
                                EmpId = Convert.ToInt32(dr[0]),
                                StartDate = new DateTime(selectedYr, selectedMonth, j),
                                EndDate = new DateTime(selectedYr, selectedMonth, j),
                                Type = item.ToString()
                            };

                            temp.Add(sc);
                        }
                    }

                    j++;
                }
            }

            // Second pass turns every day cell without a valid code, empty ones included, into a
            // one-day entry whose Type is that cell text. These entries mark days whose recorded
            // absence must be removed.
            List<AbsenceSchedule> temp2 = new List<AbsenceSchedule>();

            foreach (DataRow dr in mainTable.Rows)
            {
                int j = -1;
                foreach (var item in dr.ItemArray)
                {
                    if (j > 0)
                    {
                        if (item.ToString().ToLower() != "s" && item.ToString().ToLower() != "v" && item.ToString().ToLower() != "p" &&
                            item.ToString().ToLower() != "c1" && item.ToString().ToLower() != "c2")
                        {
                            AbsenceSchedule sc = new AbsenceSchedule()
                            {
                                EmpId = Convert.ToInt32(dr[0]),
                                StartDate = new DateTime(selectedYr, selectedMonth, j),
                                EndDate = new DateTime(selectedYr, selectedMonth, j),
                                Type = item.ToString()
                            };

                            temp2.Add(sc);
                        }
                    }

                    j++;
                }
            }

            // Reconciles only employees active on the first of the shown month: joined on or
            // before it, and with no leaving date or leaving on or after it.
            // UpdateDateHeaderAndDateTable uses the same filter to build the rows.
            foreach (var absence in empList.Where(e => e.DOJ <= new DateTime(selectedYr, selectedMonth, 1) && (e.DOR ?? new DateTime(selectedYr, selectedMonth, 1)) >= new DateTime(selectedYr, selectedMonth, 1)).ToList())
            {
                // Merges each coded cell into the date-range records so that adjacent days of the
                // same type stay in one range.
                foreach (var item in temp.Where(i => i.EmpId == absence.Id))
                {
                    // Finds the first record of this employee, of any type, whose range contains
                    // the day. When that record already has the same type, nothing changes.
                    var abs = absenceSheduleList.FirstOrDefault(x => (x.EmpId == item.EmpId && (item.StartDate - x.StartDate).Days >= 0 && (x.EndDate - item.StartDate).Days >= 0));
                    if (abs != null)
                    {
                        if (abs.Type != item.Type)
                        {
                            // A covering single-day record of another type is dropped if the day
                            // can join a same-type range that ends the day before or starts the
                            // day after; otherwise only its type is changed. Example: V 1–3 and P
                            // 4–4, with day 4 set to V, gives V 1–4.
                            if(abs.StartDate == abs.EndDate)
                            {
                                // delete if overlap is for a single day
                                var t = absenceSheduleList.FirstOrDefault(i => i.EmpId == item.EmpId && i.Type == item.Type
                                     && i.EndDate == item.StartDate.Subtract(new TimeSpan(1, 0, 0, 0)));
                                if(t != null)
                                {
                                    absenceSheduleList.Remove(abs);
                                    t.EndDate = item.StartDate;
                                }
                                else
                                {
                                    t = absenceSheduleList.FirstOrDefault(i => i.EmpId == item.EmpId && i.Type == item.Type
                                    && i.StartDate == item.StartDate.Add(new TimeSpan(1, 0, 0, 0)));

                                    if (t != null)
                                    {
                                        absenceSheduleList.Remove(abs);
                                        t.StartDate = item.StartDate;
                                    }
                                    else
                                        abs.Type = item.Type;
                                }
                            }
                            else if (abs.StartDate == item.StartDate)
                            {
                                // The day is the first day of a longer range of another type. It
                                // joins a same-type range ending the day before, or else becomes a
                                // new one-day record.
                                var t = absenceSheduleList.FirstOrDefault(i => i.EmpId == item.EmpId && i.Type == item.Type
                                && i.EndDate == item.StartDate.Subtract(new TimeSpan(1, 0, 0, 0)));

                                if (t!= null)
                                {
                                    t.EndDate = item.StartDate;
                                }
                                else
                                    absenceSheduleList.Add(new AbsenceSchedule { EmpId = item.EmpId, StartDate = item.StartDate, EndDate = item.EndDate, Type = item.Type });

                                    // Runs in both cases above, since the else covers only the
                                    // Add, so the old range now starts the next day. Example: V
                                    // 5–8 with day 5 set to S gives S 5–5 and V 6–8.
                                    abs.StartDate = item.StartDate.Add(new TimeSpan(1, 0, 0, 0));

                            }
                            else if (abs.EndDate == item.StartDate)
                            {
                                // Mirror case for the last day of a longer range: the day joins a
                                // same-type range starting the next day, or else becomes a new
                                // one-day record.
                                var t = absenceSheduleList.FirstOrDefault(i => i.EmpId == item.EmpId && i.Type == item.Type
                                && i.StartDate == item.StartDate.Add(new TimeSpan(1, 0, 0, 0)));
                                if (t != null)
                                {
                                    t.StartDate = item.StartDate;
                                }
                                else
                                    absenceSheduleList.Add(new AbsenceSchedule { EmpId = item.EmpId, StartDate = item.StartDate, EndDate = item.EndDate, Type = item.Type });

                                    // Also runs in both cases, so the old range now ends the day
                                    // before. Example: V 5–8 with day 8 set to P gives V 5–7 and P
                                    // 8–8.
                                    abs.EndDate= item.StartDate.Subtract(new TimeSpan(1, 0, 0, 0));
                            }
                            else
                            {
                                // The day lies strictly inside another type's range, so the range
                                // is split. A tail record takes day + 1 to the old end, the next
                                // line adds the new one-day record, and the original keeps the
                                // head. Example: V 5–9 with S on day 7 gives V 5–6, S 7–7 and V
                                // 8–9.
                                absenceSheduleList.Add(new AbsenceSchedule { EmpId = abs.EmpId, StartDate = item.StartDate.Add(new TimeSpan(1, 0, 0, 0)), EndDate = abs.EndDate, Type = abs.Type });
                                absenceSheduleList.Add(new AbsenceSchedule { EmpId = item.EmpId, StartDate = item.StartDate, EndDate = item.EndDate, Type = item.Type });
                                abs.EndDate= item.StartDate.Subtract(new TimeSpan(1, 0, 0, 0));
                            }
                        }
                    }
                    else
                    {                       
                        // No record covers the day. The day extends a same-type range that ends
                        // the day before, or prepends to one that starts the day after, or else
                        // becomes a new one-day record.
                        var t = absenceSheduleList.FirstOrDefault(i => i.EmpId == item.EmpId && i.Type == item.Type
                       && i.EndDate == item.StartDate.Subtract(new TimeSpan(1, 0, 0, 0)));
                        
                        if (t!= null)
                        {
                            t.EndDate = item.StartDate;
                            // When a same-type range also starts the day after, the two ranges are
                            // joined into one. Example: V 1–3 and V 5–6 with V set on day 4 give V
                            // 1–6.
                            var a = absenceSheduleList.FirstOrDefault(i => i.EmpId == item.EmpId && i.Type == item.Type
                        && i.StartDate == item.StartDate.Add(new TimeSpan(1, 0, 0, 0)));

                            if(a != null)
                            {
                                t.EndDate = a.EndDate;
                                absenceSheduleList.Remove(a);
                            }
                        }
                        else
                        {
                            t = absenceSheduleList.FirstOrDefault(i => i.EmpId == item.EmpId && i.Type == item.Type
                            && i.StartDate == item.StartDate.Add(new TimeSpan(1, 0, 0, 0)));
                            if (t != null)
                            {
                                t.StartDate = item.StartDate;
                            }
                            else
                                absenceSheduleList.Add(new AbsenceSchedule { EmpId = item.EmpId, StartDate = item.StartDate, EndDate = item.EndDate, Type = item.Type });
                        }                           
                    }
                }

                // Each cell without a code removes its day from a covering record whose type
                // differs from the cell text. For a blank cell, that is any record with a
                // non-empty type.
                foreach (var item in temp2.Where(i => i.EmpId == absence.Id))
                {
                    var abs = absenceSheduleList.FirstOrDefault(x => (x.EmpId == item.EmpId && item.Type != x.Type && (item.StartDate - x.StartDate).Days >= 0 && (x.EndDate - item.StartDate).Days >= 0));

                    if (abs != null)
                    {
                        // The day comes after the record's first day.
                        if ((item.StartDate - abs.StartDate).Days >= 1)
                        {
                            // The day lies strictly inside the record, which keeps its head while
                            // a new record takes the tail. Example: V 10–14 cleared on day 12
                            // gives V 10–11 and V 13–14.
                            if ((abs.EndDate - item.StartDate).Days >= 1)
                            {
                                var t = new AbsenceSchedule { EmpId = abs.EmpId, Type = abs.Type, StartDate = item.StartDate.Add(new TimeSpan(1, 0, 0, 0)), EndDate = abs.EndDate };
                                abs.EndDate = item.StartDate.Subtract(new TimeSpan(1, 0, 0, 0));
                                absenceSheduleList.Add(t);
                            }
                            else
                            {
                                // The day is the record's last day, so the record now ends the day
                                // before.
                                abs.EndDate = item.EndDate.Subtract(new TimeSpan(1, 0, 0, 0));
                            }

                        }
                        else
                        {
                            // The day is the record's first day: a longer range now starts the
                            // next day, and a single-day record is deleted.
                            if ((abs.EndDate - item.EndDate).Days >= 1)
                            {
                                abs.StartDate= item.StartDate.Add(new TimeSpan(1, 0, 0, 0));
                            }
                            else
                            {
                                absenceSheduleList.Remove(abs);
                            }
                        }
                    }
                }
            }
        }

    

        /// <summary>
        /// Method is used to Set Alignment forAll rows.
        /// </summary>
        private void SetAlignmentforAllRows()
        {
            // Passing -1 as both bounds addresses every row. UpdateDataOnSpread calls this again
            // after the rows are rebuilt so the new rows are centered too.
            fpSpread.Sheets[0].Rows[-1, -1].VerticalAlignment = CellVerticalAlignment.Center;
            fpSpread.Sheets[0].Rows[-1, -1].HorizontalAlignment = CellHorizontalAlignment.Center;

        }

        /// <summary>
        /// Method is used to set rows height.
        /// </summary>
        private void SetRowHeight()
        {
            // Every row from 7 to the last gets height 32, whether it is a data row, the footer or
            // the "No record found." row.
            int colCnt = fpSpread.Sheets[0].Rows.Count - 1;

            fpSpread.Sheets[0].Rows[7, colCnt].Height = 32;
        }

        /// <summary>
        /// Method is used to create condtional rules.
        /// </summary>
        private void CreateCondionalRules()
        {
            // Each rule matches a cell whose value equals the uppercase code exactly.
            // FpSpread_Change uppercases entries, so codes typed in lowercase are colored too;
            // every code gets its own background and bold text.
            sRule = new UnaryComparisonConditionalFormattingRule(UnaryComparisonOperator.EqualTo, "S", false);
            sRule.Operator = UnaryComparisonOperator.EqualTo;
            sRule.Value = "S";
            sRule.BackColor = Color.FromArgb(154, 162, 124);
            sRule.FontStyle = new SpreadFontStyle(RegularBoldItalicFontStyle.Bold);

            vRule = new UnaryComparisonConditionalFormattingRule(UnaryComparisonOperator.EqualTo, "V", false);
            vRule.Operator = UnaryComparisonOperator.EqualTo;
            vRule.Value = "V";
            vRule.BackColor = Color.FromArgb(174, 96, 82);
            vRule.FontStyle = new SpreadFontStyle(RegularBoldItalicFontStyle.Bold);

            pRule = new UnaryComparisonConditionalFormattingRule(UnaryComparisonOperator.EqualTo, "P", false);
            pRule.Operator = UnaryComparisonOperator.EqualTo;
            pRule.Value = "P";
            pRule.BackColor = Color.FromArgb(185, 159, 141);
            pRule.FontStyle = new SpreadFontStyle(RegularBoldItalicFontStyle.Bold);

            c1Rule = new UnaryComparisonConditionalFormattingRule(UnaryComparisonOperator.EqualTo, "C1", false);
            c1Rule.Operator = UnaryComparisonOperator.EqualTo;
            c1Rule.Value = "C1";
            c1Rule.BackColor = Color.FromArgb(197, 173, 99);
            c1Rule.FontStyle = new SpreadFontStyle(RegularBoldItalicFontStyle.Bold);

            c2Rule = new UnaryComparisonConditionalFormattingRule(UnaryComparisonOperator.EqualTo, "C2", false);
            c2Rule.Operator = UnaryComparisonOperator.EqualTo;
            c2Rule.Value = "C2";
            c2Rule.BackColor = Color.FromArgb(146, 149, 175);
            c2Rule.FontStyle = new SpreadFontStyle(RegularBoldItalicFontStyle.Bold);
        }

        /// <summary>
        /// Method is used to set condtional formatting.
        /// </summary>
        private void SetConditionalFormatting()
        {
            // Drops the previous rule set before adding a new one, so showing another month does
            // not stack duplicate formatting.
            if (cf != null)
            {
                cf.Clear();
                cf = null;
                fpSpread.ActiveSheet.Models.ConditionalFormatting.Clear();
            }

            // The range is taken from the current row and column counts, which is why this runs
            // after the rows are rebuilt. The key codes in row 2 fall inside the range and get the
            // same colors.
            cf = new ConditionalFormatting(new CellRange(0, 0, fpSpread.ActiveSheet.Rows.Count, fpSpread.ActiveSheet.Columns.Count),
                new IConditionalFormattingRule[] { sRule, vRule, pRule, c1Rule, c2Rule });

            fpSpread.ActiveSheet.Models.ConditionalFormatting.Add(cf);
        }

        /// <summary>
        /// Method is used to update footer.
        /// </summary>
        private void UpdateFooter()
        {
            // Runs after the data rows are filled, so rowCount is 7 plus the employee count. The
            // row appended at that index becomes the totals footer; with 5 employees in rows 7–11,
            // the footer is row 12.
            int rowCount = fpSpread.Sheets[0].Rows.Count;
            int colCount = fpSpread.Sheets[0].Columns.Count;

        
            fpSpread.Sheets[0].Rows.Count = rowCount + 1;

            fpSpread.Sheets[0].Rows[rowCount].BackColor = Color.FromArgb(187, 189, 178);
            fpSpread.Sheets[0].Cells[7, 33, rowCount - 1, 34].BackColor = Color.FromArgb(198, 198, 198);

            // Keeps the footer pinned at the bottom while the data rows scroll.
            fpSpread.Sheets[0].FrozenTrailingRowCount = 1;

            fpSpread.Sheets[0].Cells[5, 33, rowCount, 34].Border = new FarPoint.Win.LineBorder(Color.Transparent, 1);

            // Writes these headers here because UpdateDateHeaderAndDateTable clears the text of
            // rows 5 and below in columns 1–32 each time the month changes.
            fpSpread.Sheets[0].Cells[6, 1].Text = "Employee Name";
            fpSpread.Sheets[0].Cells[6, colCount - 2].Text = "Total Days";

            fpSpread.Sheets[0].Cells[rowCount, 1].Value = "Total Days:";

            // Locks the footer and each data row's name cell, leaving the day cells as the
            // editable part of the data area.
            fpSpread.Sheets[0].Rows[rowCount].Locked = true;
          
            for (int i = 7; i < rowCount; i++)
            {
                fpSpread.Sheets[0].Cells[i, 1, i, 1].Locked = true;
            }

            // The <= takes in the footer, so columns 33–34 are merged for every data row and for
            // the footer, where the totals show.
            for (int i = 7; i <= rowCount; i++)
            {
                fpSpread.Sheets[0].AddSpanCell(i, colCount - 2, 1, 2);
            }

            fpSpread.Sheets[0].Cells[7, 33, rowCount, colCount - 1].HorizontalAlignment = CellHorizontalAlignment.Left;
            fpSpread.Sheets[0].Cells[7, 33, rowCount, colCount - 1].CellPadding.Left = 5;
        }

        /// <summary>
        /// Method is used to update formulas.
        /// </summary>
        private void UpdateFormulas(int row, int col)
        {
            // Runs after UpdateFooter, so rowCount already includes the footer and rowCount - 1 is
            // the footer row; colCount here is 33, the totals column.
            int rowCount = fpSpread.Sheets[0].Rows.Count;
            int colCount = fpSpread.Sheets[0].Columns.Count - 2;

            // Table row i is sheet row i + 7, which is i + 8 in the 1-based A1 references, and
            // C:AG are columns 2–32. Example: i = 0 writes COUNTIF(C8:AG8,"S") and the four other
            // code counts into cell (7, 33).
            for (int i = 0; i < mainTable.Rows.Count; i++)
            {
                fpSpread.Sheets[0].Cells[i + 7, colCount].Formula = "COUNTIF(C" + (i + 8).ToString() + ":AG" + (i + 8).ToString() + ",\"S\") + COUNTIF(C" + (i + 8).ToString() + ":AG" + (i + 8).ToString() + ",\"V\") + COUNTIF(C" + (i + 8).ToString() + ":AG" + (i + 8).ToString() + ",\"P\") "
                  + "+ COUNTIF(C" + (i + 8).ToString() + ":AG" + (i + 8).ToString() + ",\"C1\") + COUNTIF(C" + (i + 8).ToString() + ":AG" + (i + 8).ToString() + ",\"C2\")";
            }

            // mainTable holds EmpId, Name and one column per day, so j covers only columns 2 to
            // days + 1. Each formula uses the column's label as its A1 letter and counts rows 8 to
            // the last data row. Example: 5 employees give rowCount 13 and ranges like C8:C12.
            for (int j = 2; j < mainTable.Columns.Count; j++)
            {
                fpSpread.Sheets[0].Cells[rowCount - 1, j].Formula = "COUNTIF(" + fpSpread.Sheets[0].Columns[j].Label + "8:" + fpSpread.Sheets[0].Columns[j].Label + (rowCount - 1).ToString() + ",\"S\") + COUNTIF(" + fpSpread.Sheets[0].Columns[j].Label + "8:" + fpSpread.Sheets[0].Columns[j].Label + (rowCount - 1).ToString() + ",\"V\")"
                    + "+ COUNTIF(" + fpSpread.Sheets[0].Columns[j].Label + "8:" + fpSpread.Sheets[0].Columns[j].Label + (rowCount - 1).ToString() + ",\"P\")"
                     + "+ COUNTIF(" + fpSpread.Sheets[0].Columns[j].Label + "8:" + fpSpread.Sheets[0].Columns[j].Label + (rowCount - 1).ToString() + ",\"C1\")"
                      + "+ COUNTIF(" + fpSpread.Sheets[0].Columns[j].Label + "8:" + fpSpread.Sheets[0].Columns[j].Label + (rowCount - 1).ToString() + ",\"C2\")";
            }

            // AH is column 33, the per-employee totals; with 5 employees this writes SUM(AH7:AH12)
            // into the footer's total cell.
            fpSpread.Sheets[0].Cells[rowCount - 1, colCount].Formula = "SUM(AH7:AH" + (rowCount - 1).ToString() + ")";

        }
        /// <summary>
        /// Method is used to update Combobox.
        /// </summary>
        private void updateCombobox(int row, int col)
        {
            // Refreshes the combo cells in row 4 (row + 1 with row = 3) from the 1-based
            // selectedMonth and from selectedYr, since the rows are rebuilt before this runs.
            fpSpread.Sheets[0].Cells[row + 1, col].Text = month[selectedMonth - 1].ToString();
            fpSpread.Sheets[0].Cells[row + 1, col + 1].Text = selectedYr.ToString();
        }

        /// <summary>
        /// Method is used to add combox.
        /// </summary>
        private void AddComboBox(int row, int col)
        {
            // Puts the labels in the given row and the combos one row below, month at col and year
            // at col + 1.
            fpSpread.Sheets[0].Cells[row, col].Text = "Select Month:";
            // The cell types and the month and year lists are created only on the first call;
            // FpSpread_ComboSelChange relies on these lists existing.
            if (cmbocellMonth == null)
            {
                cmbocellMonth = new ComboBoxCellType();
                month = new List<string>();
                month.AddRange(new string[] { "January", "February", "March", "April", "May", "June", "July", "August",
                    "September", "October", "November", "December"
                });
                cmbocellMonth.Items = month.ToArray();

                cmbocellMonth.Editable = false;
                cmbocellMonth.MaxDrop = 8;
            }

            fpSpread.ButtonDrawMode = ButtonDrawModes.AlwaysPrimaryButton;
            fpSpread.Sheets[0].Cells[row + 1, col].CellType = cmbocellMonth;
            fpSpread.Sheets[0].Cells[row + 1, col].Text = month[selectedMonth - 1].ToString();

            fpSpread.Sheets[0].Cells[row, col + 1].Text = "Select Year:";
            if (cmbocellYear == null)
            {
                cmbocellYear = new ComboBoxCellType();
                year = new List<string>();
                // Builds a three-entry year list, last year to next year, from the clock at the
                // time this first runs.
                for (int i = DateTime.Now.Year - 1; i <= DateTime.Now.Year + 1; i++)
                {
                    year.Add(i.ToString());
                }
                cmbocellYear.Items = year.ToArray();

                cmbocellYear.Editable = false;
                cmbocellYear.MaxDrop = 8;
            }
            fpSpread.Sheets[0].Cells[row + 1, col + 1].CellType = cmbocellYear;
            fpSpread.Sheets[0].Cells[row + 1, col + 1].Text = selectedYr.ToString();
        }

        /// <summary>
        /// Method is used to update data on spread.
        /// </summary>
        private void UpdateDataOnSpread()
        {
            // Suspends layout while the rows are removed and re-added.
            fpSpread.SuspendLayout();

            int rowCnt = fpSpread.Sheets[0].Rows.Count;
            // Drops everything below the header, including the previous data rows, footer or "No
            // record found." row.
            if (rowCnt > 7)
                fpSpread.Sheets[0].Rows.Remove(7, rowCnt - 7);

            if (mainTable.Rows.Count > 0)
            {
                // Inserts one sheet row for each table row, starting at row 7.
                fpSpread.Sheets[0].Rows.Add(7, mainTable.Rows.Count);

                // Maps from row 7, column 0, so the table columns EmpId, Name, D1 and onward land
                // in sheet columns 0, 1, 2 and onward.
                SpreadDataBindingAdapter adapter = new SpreadDataBindingAdapter
                {
                    DataSource = mainTable,
                    Spread = this.fpSpread,
                    SheetName = "Sheet1",
                   
                    MapperInfo = new MapperInfo(7, 0, mainTable.Rows.Count - 1, 33)
                };

                adapter.FillSpreadDataByDataSource();

                // The footer must exist before UpdateFormulas, which takes the last row as the
                // footer.
                UpdateFooter();
                UpdateFormulas(3, 33);
            }
            else
            {
                // With no active employees, a single placeholder row spanning columns 1–33 stands
                // in for the data, and no footer or formulas are added.
                fpSpread.Sheets[0].Rows.Add(7, 1);
                fpSpread.Sheets[0].Rows[7].BackColor = Color.AliceBlue;
                fpSpread.Sheets[0].Cells[7, 1].Text = "No record found.";

                fpSpread.Sheets[0].AddSpanCell(7, 1, 1, 33);
            }

            // These steps run in both branches after the rows change, so the formatting range, row
            // heights, alignment and combo text fit the new rows.
            SetConditionalFormatting();
            SetRowHeight();
            SetAlignmentforAllRows();
            updateCombobox(3, 33);
            fpSpread.ResumeLayout();
        }

        /// <summary>
        /// Method is used to update data on datatable.
        /// </summary>
        private void UpdateDateHeaderAndDateTable(DateTime datetime, List<Employee> empList, List<AbsenceSchedule> absenceSheduleList)
        {
            // Creates a fresh table each time, with EmpId and Name and then D1 to Dn for the
            // month's n days, where n is 28 to 31.
            mainTable = new DataTable();
            mainTable.Columns.Add("EmpId");
            mainTable.Columns.Add("Name");

            int days = DateTime.DaysInMonth(datetime.Year, datetime.Month);

            // Clears the text of rows 5 and below in columns 1–32, so a shorter month leaves no
            // stale weekday or day-number headers from the previous month.
            fpSpread.Sheets[0].Cells[5, 1, fpSpread.Sheets[0].Rows.Count - 1, fpSpread.Sheets[0].Columns.Count - 3].Text = "";

            for (int i = 1; i <= days; i++)
            {
                if (!mainTable.Columns.Contains(i.ToString()))
                {
                    // Day i goes in sheet column i + 1, so day 1 is in column 2. Row 5 gets the
                    // abbreviated weekday name in the current culture and row 6 gets the day
                    // number.
                    fpSpread.Sheets[0].Cells[5, i + 1].Text = new DateTime(datetime.Year, datetime.Month, i).ToString("ddd");
                    fpSpread.Sheets[0].Cells[6, i + 1].Text = i.ToString();

                    mainTable.Columns.Add("D" + i.ToString());
                }
            }

            List<DayOfMonth> temp = new List<DayOfMonth>();

            // Adds one placeholder per active employee per day, each with an empty Type.
            foreach (var item in empList.Where(e => e.DOJ <= new DateTime(datetime.Year, datetime.Month, 1)
             && (e.DOR ?? new DateTime(datetime.Year, datetime.Month, 1)) >= new DateTime(datetime.Year, datetime.Month, 1)))
            {
                for (int i = 1; i <= days; i++)
                {
                    temp.Add(new DayOfMonth { EmpId = item.Id, Name = item.Name, Day = i, Month = datetime.Month, Year = datetime.Year, Type = "" });
                }
            }

            // Left-joins each employee-day with the absence records that cover it. A covered day
            // takes the record's Type and an uncovered day gets "". The result is then grouped by
            // day number.
            var temp2 = temp.SelectMany(a => absenceSheduleList
            .Where(t => ((new DateTime(a.Year, a.Month, a.Day) >= t.StartDate)
            && (new DateTime(a.Year, a.Month, a.Day) <= t.EndDate))
            && t.EmpId == a.EmpId).DefaultIfEmpty(),
            (a, b) => new DayOfMonth
            {
                EmpId = a.EmpId,
                Name = a.Name,
                Day = a.Day,
                Month = a.Month,
                Year = a.Year,
                Type = b == null ? "" : b.Type
            }).ToList().GroupBy(t => t.Day).ToList();

            List<object> datas = new List<object>();

            // Pivots the day groups into one object per employee, where the i-th entry of each
            // group belongs to the i-th employee. Example: 2 employees in a 28-day month give 28
            // groups of 2, and 2 objects with keys EmpId, Name and D1–D28.
            temp2.ToList().ForEach(t =>
            {
                List<DayOfMonth> dayItems = t.ToList();
                for (int i = 0; i < dayItems.Count; i++)
                {

                    // The first group creates each employee's object and sets EmpId and Name;
                    // later groups only add their "D" + day key.
                    if (datas.Count <= i)
                    {
                        dynamic data = new ExpandoObject();
                        datas.Add(data);

                        (datas[i] as IDictionary<string, object>).Add("EmpId", dayItems[i].EmpId);
                        (datas[i] as IDictionary<string, object>).Add("Name", dayItems[i].Name);
                    }

                    (datas[i] as IDictionary<string, object>).Add("D" + dayItems[i].Day.ToString(), dayItems[i].Type);
                }
            });

            // Turns each object into one DataRow whose keys match the column names. An empty
            // employee list leaves the table without rows, which UpdateDataOnSpread shows as "No
            // record found."
            foreach (var dt in datas)
            {
                ExpandoObject a = dt as ExpandoObject;

                DataRow dr = mainTable.NewRow();

                foreach (var item in a.ToList())
                {
                    dr[item.Key] = item.Value;
                }

                mainTable.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container only when disposing from code, then lets
            // the base class dispose the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private IContainer components;

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion Methods
    }
}
