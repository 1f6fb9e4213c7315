/*
 * Builds a financial KPI dashboard on two spreadsheet sheets. The first sheet comes from an Excel
 * template and holds the KPI names, the month and year pickers, and formula cells. The second,
 * "Workspace", holds the raw actual and target figures for the chosen month and the month before.
 * The main sheet's actual, target, tick/cross and trend cells are formulas that read Workspace by
 * A1 reference, so each refresh only rewrites Workspace and the arrow symbols. Picking a month or
 * year reruns LoadData, which finds both months' target masters, fills Workspace, then draws the
 * trend arrows or an empty-data message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using Spread.Common.DataStore;
using Spread.Common.DataStore.DataSourceEntities;
using Spread.Common.DataStore.Models;
using Spread.Common.Features.Sample;
using Spread.Common.Features;

namespace GrapeCity.FinancialKPI
{
    public partial class FinancialKPIControl : BaseSampleControl
    {
        /// <summary>
        /// Set when a month with no data has wiped the main sheet's formulas, so the next month
        /// that has data rebuilds them; being static, it is shared by every instance of this
        /// control.
        /// </summary>
        private static bool _isSheetReset;

        /// <summary>
        /// Fixed to en-US so the month names in the combo, the text written to the month cell, and
        /// the IndexOf lookup that turns it back into a number all use the same strings.
        /// </summary>
        private System.Globalization.DateTimeFormatInfo _dateFormatInfo;
        /// <summary>
        /// First day of the selected month, set by LoadSelectedMonthData and used for the headers
        /// and the empty-data message.
        /// </summary>
        private DateTime _date;
        private FinancialKPIDataSource _dataSource;
        private FinancialKPIList _kpiList;
        private List<FinancialTargetMaster> _targetMasterList;
        /// <summary>
        /// Null when the data source has no entry for the selected month, which switches LoadData
        /// to its empty-data branch.
        /// </summary>
        private FinancialTargetMaster _currentMonthTargetMaster;
        /// <summary>
        /// Null when there is no entry for the month before the selected one; the trend then
        /// compares actual with target instead.
        /// </summary>
        private FinancialTargetMaster _previousMonthTargetMaster;
        private NumberCellType _numCell;
        private CurrencyCellType _currencyCell;
        private PercentCellType _percentCell;
        private MaskCellType _maskDaysCell;
        private MaskCellType _maskActivityRatioCell;
        private MaskCellType _maskRatioCell;
        private Color _greenColor;

        private ComboBoxCellType _comboCellMonth;

        private string _tickSymbol;
        private string _crossSymbol;
        private string _upSymbol;
        private string _downSymbol;
        private string _noChangeSymbol;
        public FinancialKPIControl()
        {
            InitializeComponent();
            _tickSymbol = "\u2713";
            _crossSymbol = "\u2715";
            _upSymbol = "\u25B2";
            _downSymbol = "\u25BC";
            _noChangeSymbol = "\u25AC";
            _greenColor = Color.FromArgb(0, 176, 80);
            _numCell = new NumberCellType() { DecimalPlaces = 0 };
            _currencyCell = new CurrencyCellType() { CurrencySymbol = "$", DecimalPlaces = 0, ShowSeparator = true, FocusPosition = EditorFocusCursorPosition.End };
            _percentCell = new PercentCellType() { DecimalPlaces = 2, PercentSign = "%", FocusPosition = EditorFocusCursorPosition.End };
            _maskDaysCell = new MaskCellType() { NullDisplay = string.Empty, MaskChar = ' ', Mask = "XXX days" };
            _maskActivityRatioCell = new MaskCellType() { NullDisplay = string.Empty, MaskChar = ' ', Mask = "XXXX times" };
            // The backslash escapes the 1, so up to four typed characters are followed by a
            // literal ":1".
            _maskRatioCell = new MaskCellType() { NullDisplay = string.Empty, MaskChar = ' ', Mask = @"XXXX:\1" };
            this._dateFormatInfo = new System.Globalization.CultureInfo("en-US").DateTimeFormat;
            // The KPI list and every target master are read once here and kept for the life of the
            // control; later month changes only filter _targetMasterList.
            _dataSource = new DataService().FinancialKPIDataSource;
            _kpiList = _dataSource.GetAllKPIs();
            _targetMasterList = _dataSource.GetAllTargets();
            this.Load += FinancialKPIControl_Load;
        }

        private void FinancialKPIControl_Load(object sender, EventArgs e)
        {
            // The template is opened into the active sheet, which becomes Sheets[0]; the Workspace
            // sheet is added next so the formulas set in SetSheetProperties can refer to it by
            // name.
            fpSpread.ActiveSheet.OpenExcel(@"Template\Financial KPIs.xlsx",0);
            fpSpread.Sheets.Add(new SheetView("Workspace"));
            fpSpread.SuspendLayout();
            // Order matters: sheet setup writes the KPI names that SetupFormulas matches, the
            // combo cells must exist before LoadData reads YearCell and MonthCell, and Workspace
            // is formatted and filled last.
            SetSheetProperties(fpSpread.Sheets[0]);
            AddComboSelector(fpSpread.Sheets[0]);
            LoadData(fpSpread.Sheets[0]);
            SetSecondarySheetProperties(fpSpread.Sheets["Workspace"]);
            fpSpread.ResumeLayout(true);
        }

        /// <summary>
        /// Shared by both combo cells, so a change of either month or year reloads the whole
        /// selection.
        /// </summary>
        private void ComboCell_EditingStopped(object sender, EventArgs e)
        {
            fpSpread.SuspendLayout();
            LoadData(fpSpread.Sheets[0]);
            fpSpread.ResumeLayout(true);
        }

        private void SetSheetProperties(SheetView sheet)
        {
            // Set main properties
            sheet.FpSpread.Font = new Font("Helvetica Neue", 10f, FontStyle.Regular);
            sheet.RowCount = 26;
            sheet.ColumnCount = 9;
            sheet.FpSpread.TabStripPolicy = TabStripPolicy.AsNeeded;
            sheet.FpSpread.TabStripInsertTab = false;
            sheet.FpSpread.ButtonDrawMode = ButtonDrawModes.Always;
            sheet.RowHeader.Visible = false;
            sheet.ColumnHeader.Visible = false;
            sheet.Columns[3].Visible = false;
            sheet.Columns[2].Width = 450f;
            sheet.Columns[4, 5].Width = 180f;
            sheet.Columns[6, 7].Width = 40f;
            sheet.Columns[8].Width = 180f;

            // Add KPI list
            int row = 6;
            // Names start at row 6; a row whose column-1 text is exactly one character is stepped
            // over before the name is written, so names land only on the other template rows.
            foreach (var kvPair in _kpiList.Items)
            {
                if (sheet.Cells[row, 1].Text.Length == 1)
                {
                    row++;
                }
                sheet.Cells[row++, 1].Text = kvPair.Value.Name;
            }

            // Set cell contents and properties
            sheet.Cells[1, 0, 2, sheet.ColumnCount - 1].BackColor = Color.FromArgb(232, 217, 174);
            // The tag lets LoadData find this cell by name to show or clear the "No data
            // available" message.
            sheet.Cells[2, 4].Tag = "DataErrorCell";
            sheet.Cells[2, 4].Font = new Font("Segoe UI", 12f, FontStyle.Regular);
            sheet.Cells[2, 4].HorizontalAlignment = CellHorizontalAlignment.Center;
            sheet.Cells[2, 4].VerticalAlignment = CellVerticalAlignment.Center;
            // Types are reset from row 6 down before the per-KPI formats are applied by offset
            // below.
            sheet.Cells[6, 3, sheet.RowCount - 1, sheet.ColumnCount - 1].ResetCellType();
            SetActualAndTargetCellTypes(sheet, row: 6, col: 4);
            SetTrendCellTypes(sheet, row: 6, col: 8);

            // Set locking
            sheet.Protect = true;
            // The sheet is protected and everything from row 4 down is locked, so only the
            // unlocked combo cells in row 1 can be edited.
            sheet.Cells[4, 4, sheet.RowCount - 1, sheet.ColumnCount - 1].Locked = true;

            // Set formulas
            SetupFormulas();

            // Set conditional formatting
            SetupConditionalFormatting(sheet);
        }

        /// <summary>
        /// Each row from 5 down whose column-1 text matches a KPI name gets four formulas; rows
        /// with other text are left alone. A KPI with key k sits at Workspace row k + 2 in A1
        /// terms, because Workspace uses a title row and a header row and writes key 1 to its third
        /// row.
        /// </summary>
        private void SetupFormulas()
        {
            SheetView sheet = fpSpread.Sheets[0];
            for (int r = 5; r < sheet.RowCount; r++)
            {
                string kpi = sheet.Cells[r, 1].Text;
                if (_kpiList.Items.Values.Any(value => value.Name == kpi))
                {
                    KeyValuePair<int, Spread.Common.DataStore.Models.FinancialKPI> kvPair =
                        _kpiList.Items.Where(item => item.Value.Name == kpi).First();
                    // Example: key 1 gives Workspace!$C$3 (current actual) here and $D$3 (current
                    // target) below.
                    sheet.Cells[r, 4].Formula = string.Format("Workspace!$C${0}", kvPair.Key + 2);
                    sheet.Cells[r, 5].Formula = string.Format("Workspace!$D${0}", kvPair.Key + 2);
                    if (kvPair.Value.Type == KPIType.Liability)
                    {
                        // The loop index r is 0-based while the A1 reference is 1-based, so the
                        // row's own A1 row is r + 1. For "Lower" KPIs,
                        // an actual at or below target earns the tick.
                        sheet.Cells[r, 6].Formula = string.Format("IF(Sheet1!$E${0} <= Sheet1!$F${1}, \"{2}\", \"{3}\")", r + 1, r + 1, _tickSymbol, _crossSymbol);
                    }
                    else
                    {
                        sheet.Cells[r, 6].Formula = string.Format("IF(Sheet1!$E${0} >= Sheet1!$F${1}, \"{2}\", \"{3}\")", r + 1, r + 1, _tickSymbol, _crossSymbol);
                    }
                    // Trend is current actual minus last month's actual (column H); for Revenue
                    // KPIs it is divided by last month's value, so 120 against 100 gives (120 -
                    // 100) / 100 = 0.2, shown as 20.00% by the percent cell type.
                    string formula = string.Format("(Workspace!$C${0} - Workspace!$H${1})", kvPair.Key + 2, kvPair.Key + 2);
                    if(kvPair.Value.Name.Contains("Revenue"))
                    {
                        formula += string.Format(" / Workspace!$H${0}", kvPair.Key + 2);

                    }
                    sheet.Cells[r, 8].Formula = formula; 
                }
            }
        }

        private void SetupConditionalFormatting(SheetView sheet)
        {
            // Colours the tick/cross column: a cell equal to the tick symbol turns green and one
            // equal to the cross symbol turns red.
            var rule1 = new UnaryComparisonConditionalFormattingRule(UnaryComparisonOperator.EqualTo, _tickSymbol, false) { ForeColor = Color.Green };
            var rule2 = new UnaryComparisonConditionalFormattingRule(UnaryComparisonOperator.EqualTo, _crossSymbol, false) { ForeColor = Color.Red };
            sheet.SetConditionalFormatting(5, 6, sheet.RowCount - 4, 1, false, rule1, rule2);
        }

        /// <summary>
        /// The offsets follow the KPI layout from the top row: a currency row, three percent rows,
        /// then activity ratio, day-count, percent, ratio and percent groups, with rows +4, +8, +11
        /// and +14 left untyped; actual and target (col and col + 1) share the formats.
        /// </summary>
        private void SetActualAndTargetCellTypes(SheetView sheet, int row, int col)
        {
            sheet.Cells[row, col, row, col + 1].CellType = _currencyCell;
            sheet.Cells[row + 1, col, row + 3, col + 1].CellType = _percentCell;
            sheet.Cells[row + 5, col, row + 5, col + 1].CellType = _maskActivityRatioCell;
            sheet.Cells[row + 6, col, row + 7, col + 1].CellType = _maskDaysCell;
            sheet.Cells[row + 9, col, row + 10, col + 1].CellType = _percentCell;
            sheet.Cells[row + 12, col, row + 13, col + 1].CellType = _maskRatioCell;
            sheet.Cells[row + 15, col, row + 19, col + 1].CellType = _percentCell;
        }

        /// <summary>
        /// Same row pattern as SetActualAndTargetCellTypes for the single trend column, except the
        /// first four rows all show percent because the currency KPI's trend is its relative
        /// change.
        /// </summary>
        private void SetTrendCellTypes(SheetView sheet, int row, int col)
        {
            sheet.Cells[row, col, row + 3, col].CellType = _percentCell;
            sheet.Cells[row + 5, col].CellType = _maskActivityRatioCell;
            sheet.Cells[row + 6, col, row + 7, col].CellType = _maskDaysCell;
            sheet.Cells[row + 9, col, row + 10, col].CellType = _percentCell;
            sheet.Cells[row + 12, col, row + 13, col].CellType = _maskRatioCell;
            sheet.Cells[row + 15, col, row + 19, col].CellType = _percentCell;
        }

        private void SetSecondarySheetProperties(SheetView sheet)
        {
            // Set extended rows and columns
            sheet.ColumnCount = 9;
            // One row per KPI plus a title row and a column-header row.
            sheet.RowCount = _kpiList.Items.Count + 2;

            // Set column properties
            sheet.Columns[0, sheet.ColumnCount - 1].VerticalAlignment = CellVerticalAlignment.Center;
            sheet.Columns[0, sheet.ColumnCount - 1].HorizontalAlignment = CellHorizontalAlignment.Center;
            sheet.Rows[0].Height = 40f;
            sheet.Rows[0].Font = new Font("Segoe UI", 14f, FontStyle.Bold);
            sheet.Rows[0].VerticalAlignment = CellVerticalAlignment.Center;
            sheet.Rows[0].HorizontalAlignment = CellHorizontalAlignment.Left;
            // Row 0 holds a title for each month block: columns 0–3 for the selected month and 5–8
            // for the month before.
            sheet.AddSpanCell(0, 0, 1, 4);
            sheet.AddSpanCell(0, 5, 1, 4);
            sheet.Columns[0].Width = 80;
            sheet.Columns[1].Width = 240;
            sheet.Columns[2, 3].Width = 120f;
            sheet.Columns[4, 5].Width = 80;
            sheet.Columns[6].Width = 240f;
            sheet.Columns[7, 8].Width = 120f;
            sheet.Columns[1].HorizontalAlignment = CellHorizontalAlignment.Left;
            sheet.Columns[6].HorizontalAlignment = CellHorizontalAlignment.Left;

            // Set row properties
            sheet.Rows[1, sheet.RowCount - 1].Height = 25.0f;
            sheet.AlternatingRows.Count = 2;
            sheet.AlternatingRows[0].BackColor = Color.FromArgb(246, 246, 246);
            sheet.AlternatingRows[1].BackColor = Color.FromArgb(218, 218, 218);
            // Column E (index 4) is kept white with white borders so it stands as a gap between
            // the two month blocks.
            sheet.Columns[4].BackColor = SystemColors.Window;
            sheet.Cells[0, 4, sheet.RowCount - 1, 4].Border = new LineBorder(SystemColors.Window, 1, false, true, false, true);

            // Set editable cells (colored cells in figures)
            sheet.Cells[0, 0, sheet.RowCount - 1, sheet.ColumnCount - 1].Locked = true;
            // Only the actual and target columns of both blocks (C–D and H–I) are unlocked for
            // editing.
            sheet.Cells[2, 2, sheet.RowCount - 1, 3].Locked = false;
            sheet.Cells[2, 7, sheet.RowCount - 1, 8].Locked = false;

            // Set cell types for each KPI property
            SetSecondarySheetCellTypes(sheet, 2, 2);
            SetSecondarySheetCellTypes(sheet, 2, 7);

            // Fill out KPI data
            LoadMonthlyData(sheet, 0, 0);
        }

        /// <summary>
        /// Workspace counterpart of SetActualAndTargetCellTypes: the same format order packed into
        /// consecutive rows, with no untyped gap rows between groups.
        /// </summary>
        private void SetSecondarySheetCellTypes(SheetView sheet, int row, int col)
        {
            sheet.Cells[row, col, row, col + 1].CellType = _currencyCell;
            sheet.Cells[row + 1, col, row + 3, col + 1].CellType = _percentCell;
            sheet.Cells[row + 4, col, row + 4, col + 1].CellType = _maskActivityRatioCell;
            sheet.Cells[row + 5, col, row + 6, col + 1].CellType = _maskDaysCell;
            sheet.Cells[row + 7, col, row + 8, col + 1].CellType = _percentCell;
            sheet.Cells[row + 9, col, row + 10, col + 1].CellType = _maskRatioCell;
            sheet.Cells[row + 11, col, row + 14, col + 1].CellType = _percentCell;
        }

        private void AddComboSelector(SheetView sheet)
        {
            // Set combo cell data
            sheet.Cells[1, 4, 1, 8].Font = new Font(sheet.FpSpread.Font.SystemFontName, 12f, FontStyle.Bold);
            sheet.Cells[1, 4, 1, 8].VerticalAlignment = CellVerticalAlignment.Center;

            // Month items start as all twelve names; LoadSelectedMonthData narrows them when the
            // current year is picked.
            _comboCellMonth = new ComboBoxCellType()
            {
                DropDownOptions = DropDownOptions.FocusOnEdit,
                Editable = false,
                Items = _dateFormatInfo.MonthNames,
                ListWidth = 110,
                StopEditingAfterDropDownItemSelected = true
            };
            _comboCellMonth.EditingStopped += ComboCell_EditingStopped;
            // Offers the current year and the two before it.
            ComboBoxCellType comboCellYear = new ComboBoxCellType {
                DropDownOptions = DropDownOptions.FocusOnEdit,
                Editable = false,
                Items = new[] { (DateTime.Now.Year - 2).ToString(), (DateTime.Now.Year - 1).ToString(), DateTime.Now.Year.ToString() },
                StopEditingAfterDropDownItemSelected = true
            };
            comboCellYear.EditingStopped += ComboCell_EditingStopped;
            // Set combo cell control    
            sheet.Cells[1, 4].Text = "Month";
            sheet.Cells[1, 4].HorizontalAlignment = CellHorizontalAlignment.Right;
            sheet.Cells[1, 5].HorizontalAlignment = CellHorizontalAlignment.Center;
            sheet.Cells[1, 5].CellType = _comboCellMonth;
            // Defaults to the current month and year so the first load shows this month.
            sheet.Cells[1, 5].Value = DateTime.Now.ToString("MMMM", _dateFormatInfo);
            sheet.Cells[1, 5].Locked = false;
            sheet.Cells[1, 5].Tag = "MonthCell";

            sheet.AddSpanCell(1, 6, 1, 2); 
            sheet.Cells[1, 6].Text = "Year";
            sheet.Cells[1, 6].HorizontalAlignment = CellHorizontalAlignment.Right;
            sheet.Cells[1, 8].HorizontalAlignment = CellHorizontalAlignment.Center;
            sheet.Cells[1, 8].CellType = comboCellYear;
            sheet.Cells[1, 8].Value = DateTime.Now.ToString("yyyy", _dateFormatInfo);
            sheet.Cells[1, 8].Locked = false;
            sheet.Cells[1, 8].Tag = "YearCell";

            // Set date header
            sheet.AddSpanCell(2, 4, 1, 5);
            sheet.Cells[2, 4].Font = new Font("Segoe UI", 11f, FontStyle.Bold);
            sheet.Cells[2, 4].HorizontalAlignment = CellHorizontalAlignment.Center;
        }

        /// <summary>
        /// Fills the left block (columns 0–3) from the selected month and the right block (from col
        /// + 5) from the month before, clearing a block whose master is null.
        /// </summary>
        private void LoadMonthlyData(SheetView sheet, int row, int col)
        {
            if (_currentMonthTargetMaster == null)
            {
                ClearData(sheet, row, col, sheet.RowCount - 1, col + 4);
            }
            else
            {
                LoadMonthlyData(sheet, row, col, _currentMonthTargetMaster);
            }

            if (_previousMonthTargetMaster == null)
            {
                ClearData(sheet, row, col + 5, sheet.RowCount - 1, sheet.ColumnCount - 1);
            }
            else
            {
                LoadMonthlyData(sheet, row, col + 5, _previousMonthTargetMaster);
            }
        }

        private void LoadMonthlyData(SheetView sheet, int row, int col, FinancialTargetMaster targetMaster)
        {
            // The title reads, for example, "KPI data for Mar, 2024" for a master with Month 3 and
            // Year 2024.
            DateTime targetMonthDate = new DateTime(targetMaster.Year, targetMaster.Month, 1);
            sheet.Cells[row, col].BackColor = Color.FromArgb(232, 217, 174);
            sheet.Cells[row, col].Value = "KPI data for " + targetMonthDate.ToString("MMM, yyyy");
            row++;
            sheet.Cells[row, col, row, col + 3].BackColor = Color.DarkGray;
            sheet.Cells[row, col, row, col + 3].ForeColor = Color.WhiteSmoke;
            sheet.Cells[row, col].Value = "KPI ID";
            sheet.Cells[row, col + 1].Value = "KPI Name";
            sheet.Columns[col + 1].HorizontalAlignment = CellHorizontalAlignment.Center;            
            sheet.Cells[row, col + 2].Value = "Actual";
            sheet.Cells[row, col + 3].Value = "Target";
            // KPI r is read from _kpiList.Items by key r and from KPITargets at index r - 1, so
            // keys are expected to run 1..Count in the same order as KPITargets; KPI 1 lands on
            // row + 1, just under the header.
            for (int r = 1; r <= _kpiList.Items.Count; r++)
            {
                sheet.Cells[row + r, col].Value = r;
                sheet.Cells[row + r, col + 1].Value = _kpiList.Items[r].Name;
                // Values are rounded to four decimal places before being written.
                sheet.Cells[row + r, col + 2].Value = Math.Round((decimal)targetMaster.KPITargets[r - 1].Actual,4);
                sheet.Cells[row + r, col + 3].Value = Math.Round((decimal)targetMaster.KPITargets[r - 1].Target,4);
            }
        }

        private void LoadSelectedMonthData()
        {
            // Get datetime from combo cells for selection
            int year = int.Parse(fpSpread.Sheets[0].Cells["YearCell"].Value.ToString());
            // For the current year only months up to now are offered: in March, Take(3) leaves
            // January–March; other years keep all twelve.
            _comboCellMonth.Items = _dateFormatInfo.MonthNames.ToList().Take(year == DateTime.Now.Year ? DateTime.Now.Month : 12).ToArray();
            if(fpSpread.Sheets[0].Cells["MonthCell"].Text == string.Empty)
                fpSpread.Sheets[0].Cells["MonthCell"].Value = _comboCellMonth.Items.Last();
            // IndexOf is zero-based, so "April" at index 3 becomes month 4.
            int month = _dateFormatInfo.MonthNames.ToList().IndexOf(fpSpread.Sheets[0].Cells["MonthCell"].Value.ToString()) + 1;
            _date = new DateTime(year, month, 1);

            // Fill out date header and trend sub-header
            DateTime prevMonthDate = _date.AddMonths(-1);
            fpSpread.Sheets[0].Cells[5, 4].Value = _date.ToString("MMM yyyy");
            fpSpread.Sheets[0].Cells[5, 7].Value = "vs " + _date.AddMonths(-1).ToString("MMM yyyy");

            // Get current and previous month target masters
            _currentMonthTargetMaster = _targetMasterList.Where(t => t.Month == _date.Month && t.Year == _date.Year).FirstOrDefault();
            _previousMonthTargetMaster = _targetMasterList.Where(t => t.Month == prevMonthDate.Month && t.Year == prevMonthDate.Year).FirstOrDefault(); ;

            // Fill out KPI data            
            LoadMonthlyData(fpSpread.Sheets["Workspace"], 0, 0);
        }

        /// <summary>
        /// Entry point for every refresh. LoadSelectedMonthData runs first because it sets _date
        /// and both masters that the branches below test.
        /// </summary>
        private void LoadData(SheetView sheet)
        {
            LoadSelectedMonthData();
            if (_currentMonthTargetMaster == null)
            {
                // Clearing from row 5, column 4 wipes the values and the formulas of
                // SetupFormulas, which is why _isSheetReset is raised.
                sheet.ClearRange(5, 4, sheet.RowCount - 1, sheet.ColumnCount - 1, true);
                sheet.Cells["DataErrorCell"].Value = "No data available for " + _date.ToString("MMM yyyy");
                _isSheetReset = true;
            }
            else
            {
                sheet.Cells["DataErrorCell"].ResetValue();
                if(_isSheetReset) //Add formulas back if it has been cleared (empty data for selected month)
                {
                    SetupFormulas();
                    _isSheetReset = false;
                }
                if (_previousMonthTargetMaster != null)
                {
                    FillTrendColumn(sheet, row: 6, col: 8, srcCol1: 2, srcCol2: 7);
                    sheet.Cells[5, 7].Value = "vs " + _date.AddMonths(-1).ToString("MMM yyyy");
                }
                else
                {
                    // With no previous month, the trend compares the actual (Workspace column C)
                    // with the target (column D) and the sub-header reads "vs Target".
                    FillTrendColumn(sheet, row: 6, col: 8, srcCol1: 2, srcCol2: 3);
                    sheet.Cells[5, 7].Value = "vs Target";
                }
            }
        }

        /// <summary>
        /// Walks from row to the last row, and for each row naming a KPI writes a trend formula
        /// into col, reads the computed value back, and sets the arrow in the column to its left.
        /// </summary>
        private void FillTrendColumn(SheetView sheet, int row, int col, int srcCol1, int srcCol2)
        {
            // Layout is resumed before the formulas are set and their values read back below.
            fpSpread.ResumeLayout(true);

            while (row < sheet.RowCount)
            {
                // Check if cell refers to a valid KPI entry
                string kpi = sheet.Cells[row, 1].Text;
                if (_kpiList.Items.Values.Any(value => value.Name == kpi))
                {
                    // The trend compares Workspace columns srcCol1 and srcCol2 of the KPI's row, in
                    // the form SetupFormulas gives it: C with H (last month) or C with D (target).
                    int wsRow = _kpiList.Items.First(item => item.Value.Name == kpi).Key + 2;
                    // Converts the column index to a letter: srcCol2 7 gives H and 3 gives D; with
                    // wsRow 3 this builds Workspace!$H$3.
                    string src2 = string.Format("Workspace!${0}${1}", (char)('A' + srcCol2), wsRow);
                    string formula = string.Format("(Workspace!${0}${1} - {2})", (char)('A' + srcCol1), wsRow, src2);
                    // Revenue KPIs are divided by src2, giving a relative change as in
                    // SetupFormulas.
                    sheet.Cells[row, col].Formula = kpi.Contains("Revenue") ? formula + " / " + src2 : formula;
                    // The value computed by the formula just set is what decides the arrow.
                    double val = Convert.ToDouble(sheet.Cells[row, col].Value);

                    // Invert the cell entries for 'cost' KPIs
                    if(_kpiList.Items.Where(item => item.Value.Name == sheet.Cells[row, col - 7].Text).First().Value.Type == KPIType.Liability)
                    {
                        // Positive gives up, zero gives the no-change bar and negative gives down;
                        // col - 7 is the KPI name column, and for Liability KPIs the colours are
                        // swapped, so a rise shows red.
                        SetCellSymbol(sheet, row, col - 1, val >= 0 ? val > 0 ? _upSymbol : _noChangeSymbol : _downSymbol, swapColors: true);
                    }
                    else
                    {
                        SetCellSymbol(sheet, row, col - 1, val >= 0 ? val > 0 ? _upSymbol : _noChangeSymbol : _downSymbol);
                    }
                }

                row += 1;
            }
        }

        /// <summary>
        /// Up is green and down red unless swapColors reverses them; any other symbol is dark
        /// orange.
        /// </summary>
        private void SetCellSymbol(SheetView sheet, int row, int col, string symbol, bool swapColors = false)
        {
            if (symbol == _upSymbol)
            {
                sheet.Cells[row, col].ForeColor = swapColors ? Color.Red : _greenColor;
            }
            else if(symbol == _downSymbol)
            {
                sheet.Cells[row, col].ForeColor = swapColors ? _greenColor : Color.Red;
            }
            else
            {
                sheet.Cells[row, col].ForeColor = Color.DarkOrange;
            }
            sheet.Cells[row, col].Value = symbol;
        }

        /// <summary>
        /// Resets the values in the block, plus the back colours LoadMonthlyData gave the title
        /// cell and the four header cells of the row under it.
        /// </summary>
        private void ClearData(SheetView sheet, int startRow, int startCol, int endRow, int endCol)
        {
            sheet.Cells[startRow, startCol, endRow, endCol].ResetValue();
            sheet.Cells[startRow, startCol].ResetBackColor();
            sheet.Cells[startRow + 1, startCol, startRow + 1, startCol + 3].ResetBackColor();
        }
    }
}
