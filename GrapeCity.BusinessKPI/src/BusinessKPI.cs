/*
 * Builds a one-sheet KPI dashboard in a Spread control. Rows 0–13 hold a title, a month/year
 * selector and one row per KPI with metric formulas, status dots and sparklines. Rows 15–47 hold
 * editable monthly Actual/Target tables for the selected year and the year before. On load the
 * sheet is styled, the selector cells are created, and LoadSelectedMetrics turns the selection
 * into _date plus two month-sorted lists, from which the tables, formulas and visuals are filled.
 * Picking a month or year reruns that chain, and all methods share fixed offsets: KPI k uses
 * columns 2k and 2k+1, and current-year month m sits in A1 row 19+m.
 */
using FarPoint.Win;
using FarPoint.Win.Spread;
using Spread.Common.DataStore;
using Spread.Common.Features.Sample;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Spread.Common.DataStore.Models;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using FarPoint.Win.Spread.Chart;
using GrapeCity.BusinessKPI.Sparkline;

namespace GrapeCity.BusinessKPI
{
    public partial class BusinessKPI : BaseSampleControl
    {
        /// <summary>
        /// Character written into column 1 of each KPI row by UpdateCircularIcon; its colour shows
        /// the actual-vs-target status.
        /// </summary>
        string _circularSymbol;
        /// <summary>
        /// Used for the title band, the table title rows and the title border.
        /// </summary>
        Color _themeColor;
        KPIDataSource _dataSource;

        /// <summary>
        /// One entry per KPI row, in the order of dashboard rows 4–13 and of the table column
        /// pairs; index i-1 picks the formula kind for KPI i.
        /// </summary>
        string[] _trendTypes;
        KPIList _kpiList;
        /// <summary>
        /// _targetMasterList holds every loaded month; the other two are rebuilt by
        /// LoadSelectedMetrics on each selection, filtered to the selected year and the year before
        /// and sorted by Month.
        /// </summary>
        List<TargetMaster> _targetMasterList, _currentYearMasterList, _previousYearMasterList;
        ExcelSparklineSetting _exSetting;

        /// <summary>
        /// Built once in the constructor and assigned to whole ranges by SetDataSheetCellTypes and
        /// SetCellTypes.
        /// </summary>
        NumberCellType _numCell;
        NumberCellType _decimalCell;
        CurrencyCellType _currencyCell;
        PercentCellType _percentCell;
        /// <summary>
        /// Kept as a field so LoadSelectedMetrics can replace its Items when the year changes.
        /// </summary>
        ComboBoxCellType comboCellMonth;

        /// <summary>
        /// Fixed to en-US so the month names offered in the combo and the name matched back in
        /// LoadSelectedMetrics come from the same list.
        /// </summary>
        DateTimeFormatInfo _dateFormatInfo;
        /// <summary>
        /// First day of the selected month; set only by LoadSelectedMetrics, and every loader that
        /// follows reads it.
        /// </summary>
        DateTime _date;

        public BusinessKPI()
        {
            InitializeComponent();
            _circularSymbol = "●";
            _themeColor = Color.FromArgb(30, 122, 197);
            _dataSource = new DataService().KPIDataSource;
            _kpiList = _dataSource.GetAllKPIs();
            _targetMasterList = _dataSource.GetAllTargets();
            _dateFormatInfo = new CultureInfo("en-US").DateTimeFormat;
            // Ten entries: "ytd" compares cumulative sums, "%" reads the month's own cells, "yoy"
            // compares with the same month of the previous year; see LoadActualAndTargetMetrics.
            _trendTypes = new string[] { "ytd", "ytd", "%", "%", "ytd", "%", "yoy", "yoy", "%", "%" };
            _exSetting = new ExcelSparklineSetting() { DisplayHidden = true };
            _numCell = new NumberCellType() { DecimalPlaces = 0 };
            _decimalCell = new NumberCellType() { DecimalPlaces = 2, FocusPosition = EditorFocusCursorPosition.End };
            _currencyCell = new CurrencyCellType() { CurrencySymbol = "$", DecimalPlaces = 2, FocusPosition = EditorFocusCursorPosition.End };
            _percentCell = new PercentCellType() { DecimalPlaces = 2, PercentSign = "%", FocusPosition = EditorFocusCursorPosition.End };

            // Layout is built on Load, after InitializeComponent has created fpSpread and its
            // sheet.
            this.Load += BusinessKPI_Load;
        }

        private void BusinessKPI_Load(object sender, EventArgs e)
        {
            // SetSheetProperties fixes the 48-row, 22-column grid that every later range call
            // indexes into, so it runs first.
            SetSheetProperties(fpSpread.ActiveSheet);
            SetDataSheetColors(fpSpread.ActiveSheet, 15, 0);

            AddComboSelector(fpSpread.ActiveSheet, 1, 2);                   // Combo selector for date
            // Must follow AddComboSelector: it reads the cells tagged YearCell and MonthCell and
            // the comboCellMonth field created there, and it sets _date and the two year lists
            // used by every call below.
            LoadSelectedMetrics();

            // Also writes both tables' header rows through LoadYearlyDataHeaders, so the load path
            // needs no separate header call.
            SetDataSheetProperties(fpSpread.ActiveSheet, 15, 0);
            LoadDataSheet(fpSpread.ActiveSheet, 19, 0);                     // Years KPI data sheet

            // Columns 0–4 of rows 4–13 get IDs and names, column 5 the metric kinds, and columns
            // 9–10 the formulas that read the tables loaded just above.
            LoadKPIList(fpSpread.ActiveSheet, 4, 2);
            LoadMetricMeasures(fpSpread.ActiveSheet, 4, 5);
            LoadMetrics(fpSpread.ActiveSheet, 4, 9);
            // Sparklines and status dots are added only when the selected month has a row in the
            // current year's list; otherwise LoadMetrics has already shown the no-data message.
            if (_currentYearMasterList.Where(l => l.Month == _date.Month).Any())
            {
                LoadTargetSparklines(fpSpread.ActiveSheet, 4, 11);
                LoadTrendSparklines(fpSpread.ActiveSheet, 4, 6);
                // Status dots read the values in columns 9–10, so this runs after LoadMetrics.
                LoadCircularIcons(fpSpread.ActiveSheet, 4, 1);
            }
        }

        #region Event Handlers
        /// <summary>
        /// Attached to both the month and the year combo. Repeats the data part of the load
        /// sequence but not the styling, since cell types, colours and spans stay in place.
        /// </summary>
        private void ComboCell_EditingStopped(object sender, System.EventArgs e)
        {
            // Recomputes _date, the month list and both year lists from the new combo values
            // before anything is redrawn.
            LoadSelectedMetrics();
            LoadYearlyDataHeaders(fpSpread.ActiveSheet, 16, 0);
            LoadDataSheet(fpSpread.ActiveSheet, 19, 0);
            // Clears the old metric values and sparklines, then writes new formulas or the no-data
            // message.
            LoadMetrics(fpSpread.ActiveSheet, 4, 9);

            //Load Data only if metrics for the selected year and month are available
            if (_currentYearMasterList.Where(l => l.Month == _date.Month).Any())
            {
                LoadTargetSparklines(fpSpread.ActiveSheet, 4, 11);
                LoadTrendSparklines(fpSpread.ActiveSheet, 4, 6);
                LoadCircularIcons(fpSpread.ActiveSheet, 4, 1);
            }
        }
        #endregion

        #region Data Sheet
        /// <summary>
        /// Styles the two yearly tables: the current year's block starts at row and the previous
        /// year's 17 rows lower, each with a title row, three header rows and twelve month rows.
        /// With row 15 the titles land on rows 15 and 32, headers on 16–18 and 33–35, and month
        /// rows on 19–30 and 36–47.
        /// </summary>
        private void SetDataSheetProperties(SheetView sheet, int row, int col)
        {
            sheet.Rows[row].Height = 40;
            sheet.Rows[row].Font = new Font("Segoe UI", 14, FontStyle.Bold);
            sheet.Cells[row, col].HorizontalAlignment = CellHorizontalAlignment.Left;
            sheet.AddSpanCell(row, col, 1, sheet.ColumnCount);

            sheet.Rows[row + 17].Height = 40;
            sheet.Rows[row + 17].Font = new Font("Segoe UI", 14, FontStyle.Bold);
            sheet.Cells[row + 17, col].HorizontalAlignment = CellHorizontalAlignment.Left;
            sheet.AddSpanCell(row + 17, col, 1, sheet.ColumnCount);

            // Set alternate row color
            sheet.AlternatingRows.Count = 2;
            sheet.AlternatingRows[0].BackColor = Color.FromArgb(246, 246, 246);
            sheet.AlternatingRows[1].BackColor = Color.FromArgb(245, 245, 222);

            // Allow 'cell' editing in data sheet. 
            sheet.Cells[row + 4, col + 1, row + 15, sheet.ColumnCount - 1].Locked = false;
            // Same twelve month rows for the previous year, 17 rows lower; these cells are what
            // the dashboard formulas reference.
            sheet.Cells[row + 21, col + 1, row + 32, sheet.ColumnCount - 1].Locked = false;

            LoadYearlyDataHeaders(sheet, row + 1, col);
            // The row ranges are fixed numbers that match only a call with row 15; they merge
            // columns 0–1 for the header labels and month labels.
            AddSpanCellsToFirstColumn(sheet, 16, 0, 31);
            AddSpanCellsToFirstColumn(sheet, 33, 0, 47);

            // Cell types start at col+2, the first KPI's Actual column.
            SetDataSheetCellTypes(sheet, row + 4, col + 2);
            SetDataSheetCellTypes(sheet, row + 21, col + 2);

            // Rows 14 and 31 are blank separators, painted white over the alternating row colours.
            sheet.Rows[14].BackColor = Color.White;
            sheet.Rows[14].Border = new LineBorder(Color.White, 2, true, false, true, false);
            sheet.Rows[31].BackColor = Color.White;
            sheet.Rows[31].Border = new LineBorder(Color.White, 2, true, false, true, false);
        }

        /// <summary>
        /// Formats twelve month rows by KPI, each KPI taking an Actual/Target column pair. With col
        /// 2, KPI 1 uses columns 2–3 as whole numbers, KPI 2 uses columns 4–5 as currency, and the
        /// last range covers KPIs 9 and 10 (columns 18–21) as percent.
        /// </summary>
        private void SetDataSheetCellTypes(SheetView sheet, int row, int col)
        {
            sheet.Cells[row, col, row + 11, col + 1].CellType = _numCell;
            sheet.Cells[row, col + 2, row + 11, col + 3].CellType = _currencyCell;
            sheet.Cells[row, col + 4, row + 11, col + 5].CellType = _percentCell;
            sheet.Cells[row, col + 6, row + 11, col + 7].CellType = _percentCell;
            sheet.Cells[row, col + 8, row + 11, col + 9].CellType = _currencyCell;
            sheet.Cells[row, col + 10, row + 11, col + 11].CellType = _percentCell;
            sheet.Cells[row, col + 12, row + 11, col + 13].CellType = _numCell;
            sheet.Cells[row, col + 14, row + 11, col + 15].CellType = _currencyCell;
            sheet.Cells[row, col + 16, row + 11, col + 19].CellType = _percentCell;
        }

        /// <summary>
        /// Current year goes to rows row..row+11 and the previous year 17 rows lower; both read the
        /// lists set by LoadSelectedMetrics, so that must run first.
        /// </summary>
        private void LoadDataSheet(SheetView sheet, int row, int col)
        {
            LoadYearlyData(sheet, row, col, _currentYearMasterList, new DateTime(_date.Year, 1, 1));
            LoadYearlyData(sheet, row + 17, col, _previousYearMasterList, new DateTime(_date.Year - 1, 1, 1));
        }

        /// <summary>
        /// Writes the header rows for both blocks, 17 rows apart.
        /// </summary>
        private void LoadYearlyDataHeaders(SheetView sheet, int row, int col)
        {
            LoadYearlyDataHeaders(sheet, row, col, new DateTime(_date.Year, 1, 1));
            LoadYearlyDataHeaders(sheet, row + 17, col, new DateTime(_date.Year - 1, 1, 1));
        }

        /// <summary>
        /// Theme colour on each title row, grey with light text on the three header rows and on
        /// column 0 of the twelve month rows; with row 15 the titles are rows 15 and 32.
        /// </summary>
        private void SetDataSheetColors(SheetView sheet, int row, int col)
        {
            sheet.Rows[row].BackColor = _themeColor;
            sheet.Rows[row, row + 3].ForeColor = Color.WhiteSmoke;
            sheet.Rows[row + 1, row + 3].BackColor = Color.FromArgb(150, 150, 150);
            sheet.Cells[row + 4, col, row + 15, 0].BackColor = Color.FromArgb(150, 150, 150);
            sheet.Cells[row + 4, col, row + 15, 0].ForeColor = Color.WhiteSmoke;

            sheet.Rows[row + 17].BackColor = _themeColor;
            sheet.Rows[row + 17, row + 20].ForeColor = Color.WhiteSmoke;
            sheet.Rows[row + 18, row + 20].BackColor = Color.FromArgb(150, 150, 150);
            sheet.Cells[row + 21, col, row + 32, 0].BackColor = Color.FromArgb(150, 150, 150);
            sheet.Cells[row + 21, col, row + 32, 0].ForeColor = Color.WhiteSmoke;
        }

        /// <summary>
        /// Merges columns col and col+1 in every row from startRow to endRow inclusive, one span
        /// per row.
        /// </summary>
        private void AddSpanCellsToFirstColumn(SheetView sheet, int startRow, int col, int endRow)
        {
            for (int i = startRow; i <= endRow; i++)
            {
                sheet.AddSpanCell(i, col, 1, 2);
            }
        }

        /// <summary>
        /// Labels column col with KPI ID and KPI Name, then gives each KPI i a two-column span at
        /// col+2i. Row holds the ID, row+1 the name looked up in _kpiList.Items by key i, and row+2
        /// the Actual/Target captions. For KPI 3 with col 0 that is columns 6–7; the lookup uses
        /// keys 1 through Items.Count.
        /// </summary>
        private void LoadYearlyDataHeaders(SheetView sheet, int row, int col, DateTime startDate)
        {
            sheet.Cells[row, col].Value = "KPI ID";                        // KPI ID header
            sheet.Cells[row + 1, col].Value = "KPI Name";                  // KPI Name header

            for (int i = 1; i <= _kpiList.Items.Count; i++)
            {
                sheet.AddSpanCell(row, col + (i * 2), 1, 2);
                sheet.Cells[row, col + (i * 2)].Value = i;                // KPI ID

                sheet.AddSpanCell(row + 1, col + (i * 2), 1, 2);
                sheet.Cells[row + 1, col + (i * 2)].Value = _kpiList.Items[i];  // KPI Names

                // Monthly year's data headers
                sheet.Cells[row + 2, col + (i * 2)].Value = "Actual";        // Actual Target data column
                sheet.Cells[row + 2, col + (i * 2 + 1)].Value = "Target";    // Target Target data column
            }
        }

        /// <summary>
        /// Clears the twelve month rows across every column, then writes the year title four rows
        /// above, twelve month labels in column col, and one row per list entry with KPI k's Actual
        /// and Target in columns 2k and 2k+1.
        /// </summary>
        private void LoadYearlyData(SheetView sheet, int row, int col, List<TargetMaster> targetMasterList, DateTime startDate)
        {
            sheet.Cells[row, col, row + 11, sheet.ColumnCount - 1].ResetValue();

            // An empty list leaves the rows blank; LoadSelectedMetrics also hides the
            // previous-year block in that case.
            if (targetMasterList.Count == 0)
            {
                return;
            }

            sheet.Cells[row - 4, col].Value = string.Format("KPI Data for the year {0}", startDate.Year);        // Load year data

            DateTime iterationDate = startDate;
            int monthIndex = 0;
            // Steps month by month from 1 January until the year changes, which yields exactly
            // twelve labels.
            while (iterationDate.Year == startDate.Year)
            {
                sheet.Cells[row + monthIndex, col].Value = iterationDate.ToString("MMM, yyyy");                // Load month data
                iterationDate = iterationDate.AddMonths(1);
                monthIndex++;
            }

            // monthIndex is reused as an absolute row: entries go to consecutive rows in list
            // order, not by their Month value, so the list's order decides which row each month
            // lands in.
            monthIndex = row;
            foreach (TargetMaster currentYear in targetMasterList)
            {
                int kpiIdIndex = 1;
                foreach (KPIMetrics kpi in currentYear.KPITargets)
                {
                    // kpiIdIndex is 1-based for the column math and one less for the list index:
                    // the third entry goes to columns 6 and 7 when col is 0.
                    sheet.Cells[monthIndex, col + (kpiIdIndex * 2)].Value = currentYear.KPITargets[kpiIdIndex - 1].Actual;
                    sheet.Cells[monthIndex, col + (kpiIdIndex * 2 + 1)].Value = currentYear.KPITargets[kpiIdIndex - 1].Target;
                    kpiIdIndex++;
                }
                monthIndex++;
            }
        }
        #endregion

        #region Sheet
        /// <summary>
        /// Sets up the fixed grid, centred and locked by default, plus the title band in rows 0–2
        /// and the metric header row 3 with per-KPI spans; every other method indexes into this
        /// grid by absolute positions.
        /// </summary>
        private void SetSheetProperties(SheetView sheet)
        {
            sheet.ColumnHeader.Visible = false;
            sheet.RowHeader.Visible = false;
            sheet.RowCount = 48;
            sheet.ColumnCount = 22;
            sheet.Columns[0, 1].Width = 50;
            sheet.Columns[2, 20].Width = 87;

            sheet.Cells[0, 0, sheet.RowCount - 1, sheet.ColumnCount - 1].HorizontalAlignment = CellHorizontalAlignment.Center;
            sheet.Cells[0, 0, sheet.RowCount - 1, sheet.ColumnCount - 1].VerticalAlignment = CellVerticalAlignment.Center;
            sheet.Cells[0, 0, sheet.RowCount - 1, sheet.ColumnCount - 1].Locked = true;

            sheet.AddSpanCell(0, 0, 2, 12);
            sheet.Cells[0, 0].HorizontalAlignment = CellHorizontalAlignment.Left;
            sheet.Cells[0, 0].Text = "Business KPI";
            sheet.Cells[0, 0].Font = new Font("Segoe UI", 16, FontStyle.Bold);

            sheet.Rows[0, 2].BackColor = _themeColor;
            sheet.Rows[0, 2].ForeColor = Color.WhiteSmoke;
            sheet.Cells[0, 0, 2, sheet.ColumnCount - 1].Border = new ComplexBorder(new ComplexBorderSide(_themeColor, 2), new ComplexBorderSide(_themeColor, 2), new ComplexBorderSide(_themeColor, 2), new ComplexBorderSide(_themeColor, 2));

            sheet.AddSpanCell(0, 12, 1, 2);
            sheet.Cells[0, 12].Value = "Select Month & Year";
            sheet.Cells[0, 12].Font = new Font("Segoe UI", 12, FontStyle.Bold);
            sheet.Cells[0, 12].ForeColor = Color.WhiteSmoke;
            // Uniform height of 30; later calls raise the table title rows to 40 and set rows 1
            // and 2 to 25 and 10.
            sheet.Rows[0, sheet.RowCount - 1].Height = 30;

            // Metric Sheet
            sheet.Cells[3, 0].ColumnSpan = 5;
            sheet.Cells[3, 0].Value = "Business KPIs";
            sheet.Cells[3, 5].Value = "Metric";
            sheet.Cells[3, 6].ColumnSpan = 3;
            sheet.Cells[3, 6].Value = "Last Year";

            // The tag lets LoadSelectedMetrics find this header cell and write the selected month
            // and year into it.
            sheet.Cells[3, 9].Tag = "MonthYearCell";
            sheet.Cells[3, 10].Value = "Target";
            sheet.Cells[3, 11].ColumnSpan = 4;
            sheet.Cells[3, 11].Value = "% vs. Target";
            sheet.Cells[3, 0, 3, 14].Border = new LineBorder(Color.Black, 1, false, true, false, true);

            // Column 1 of rows 4–13 is where UpdateCircularIcon writes the status symbol, so this
            // font sizes that symbol.
            sheet.Cells[4, 1, 13, 1].Font = new Font("Segoe UI", 16, FontStyle.Regular);                // KPI ID cells
            // Per KPI row, columns 6–8 hold the trend sparkline and columns 11–14 the target
            // sparkline.
            for (int i = 0; i < _kpiList.Items.Count; i++)
            {
                sheet.AddSpanCell(4 + i, 6, 1, 3);
                sheet.AddSpanCell(4 + i, 11, 1, 4);
            }
            SetCellTypes(sheet, 4, 9);
        }

        /// <summary>
        /// Percent format for the metric cells: ten rows from row, two columns from col (rows 4–13,
        /// columns 9–10 on load).
        /// </summary>
        private void SetCellTypes(SheetView sheet, int row, int col)
        {
            sheet.Cells[row, col, row + 9, col + 1].CellType = _percentCell;
        }

        /// <summary>
        /// Places the month combo at (row, col+10) and the year combo at (row, col+11), i.e. row 1,
        /// columns 12 and 13 on load. Tags them MonthCell and YearCell and defaults them to the
        /// current month and year; both raise ComboCell_EditingStopped when editing ends.
        /// </summary>
        private void AddComboSelector(SheetView sheet, int row, int col)
        {
            sheet.Rows[row].Height = 25;

            // Add combo for month selection
            comboCellMonth = new ComboBoxCellType()
            {
                Items = _dateFormatInfo.MonthNames.Take(DateTime.Now.Month).ToArray(),
                DropDownOptions = DropDownOptions.Button,
                StopEditingAfterDropDownItemSelected = true,
                Editable = false,
            };
            (comboCellMonth as ComboBoxCellType).EditingStopped += ComboCell_EditingStopped;

            // Add combo for year selection
            ComboBoxCellType comboCellYear = new ComboBoxCellType()
            {
                Items = new String[] { (DateTime.Now.Year - 2).ToString(), (DateTime.Now.Year - 1).ToString(), DateTime.Now.Year.ToString() },
                DropDownOptions = DropDownOptions.Button,
                StopEditingAfterDropDownItemSelected = true,
                Editable = false,
            };
            (comboCellYear as ComboBoxCellType).EditingStopped += ComboCell_EditingStopped;

            sheet.Cells[row, col + 10, row, col + 11].BackColor = Color.WhiteSmoke;
            sheet.Cells[row, col + 10, row, col + 11].ForeColor = Color.Black;

            // Month items start limited to months up to the current one; LoadSelectedMetrics
            // widens them to twelve for past years.
            sheet.Cells[row, col + 10].CellType = comboCellMonth;
            sheet.Cells[row, col + 10].Value = DateTime.Now.ToString("MMMM");                  // Set default month value
            sheet.Cells[row, col + 10].Tag = "MonthCell";
            sheet.Cells[row, col + 10].Locked = false;

            sheet.Cells[row, col + 11].CellType = comboCellYear;
            sheet.Cells[row, col + 11].Value = DateTime.Now.ToString("yyyy");                  // Set default year value
            sheet.Cells[row, col + 11].Tag = "YearCell";
            sheet.Cells[row, col + 11].Locked = false;

            // Row 2, columns 3–5 become one merged cell, where LoadMetrics writes the no-data
            // message.
            sheet.Rows[row + 1].Height = 10;
            sheet.AddSpanCell(row + 1, col + 1, 1, 3);
            sheet.Cells[row + 1, col + 1].ForeColor = Color.WhiteSmoke;
            sheet.Cells[row + 1, col + 1].Font = new Font("Segoe UI", 9, FontStyle.Bold);
        }

        /// <summary>
        /// Adds one line sparkline per KPI row at column col, plotting twelve months of that KPI's
        /// Actual column. When the previous year has no data, it uses the current year's rows 19–30
        /// and retitles the header cell above.
        /// </summary>
        private void LoadTrendSparklines(SheetView sheet, int row, int col)
        {
            int srcRowStart, srcRowEnd;
            if (_previousYearMasterList.Count == 0)
            {
                sheet.Cells[row - 1, col].Value = "This Year (12 months)";//Trending
                //Load this year data
                srcRowStart = 19;                                         //Trending
                srcRowEnd = 30;
            }
            else
            {
                sheet.Cells[row - 1, col].Value = "Last Year (12 months)"; //Trending
                //Load last year data
                srcRowStart = 36;                                           //Trending
                srcRowEnd = 47;
            }

            for (int i = 0; i < _kpiList.Items.Count; i++)
            {
                AddTrendSparkline(sheet, row + i, col, srcRowStart, srcRowEnd);
            }
        }

        /// <summary>
        /// Creates one sparkline group per KPI with a line renderer and a fresh setting that shows
        /// negative points. The source column comes from the dashboard row: row 4 gives 'A'+2 = C,
        /// KPI 1's Actual column, and row 13 gives U. With rows 36–47 the formula is
        /// Sheet1!$C$37:Sheet1!$C$48.
        /// </summary>
        private void AddTrendSparkline(SheetView sheet, int row, int col, int srcRowStart, int srcRowEnd)
        {
            ExcelSparklineGroup trendSparkGroup = new ExcelSparklineGroup();
            ExcelSparklineSetting trendSparkSetting = new ExcelSparklineSetting();
            ExcelSparkline trendSpark = new ExcelSparkline();

            sheet.SparklineContainer.Add(trendSparkGroup);
            trendSparkGroup.Renderer = new LineSparklineRenderer();
            trendSparkGroup.Setting = trendSparkSetting;

            // The single-letter column holds only while (row-3)*2 is at most 25.
            char source = (char)('A' + (row - 3) * 2);        // Source row 
            trendSpark.Formula = "Sheet1!$" + source + "$" + (srcRowStart + 1) + ":" +
                               "Sheet1!$" + source + "$" + (srcRowEnd + 1);
            trendSparkSetting.ShowNegative = true;
            trendSpark.Row = row;
            trendSpark.Column = col;

            trendSparkGroup.Add(trendSpark);
        }

        /// <summary>
        /// One target sparkline per KPI row.
        /// </summary>
        private void LoadTargetSparklines(SheetView sheet, int row, int col)
        {
            for (int i = 0; i < _kpiList.Items.Count; i++)
            {
                AddTargetSparkline(sheet, row + i, col);
            }
        }

        /// <summary>
        /// Builds a TargetSparkline at (row, col) fed by the two cells to its left, col-2 and
        /// col-1, which on load are the metric cells in columns 9 and 10; each sparkline gets its
        /// own group, setting and renderer.
        /// </summary>
        private void AddTargetSparkline(SheetView sheet, int row, int col)
        {
            //Create Spark line
            //Specify Spark line formula or calulcated values
            TargetSparkline spark = new TargetSparkline(sheet, row, col, new SheetCellRange(sheet, row, col - 2, 1, 1), new SheetCellRange(sheet, row, col - 1, 1, 1));

            //Create spark line group
            TargetSparklineGroup sparkTar = new TargetSparklineGroup();

            //Create a render with minimum, target and maximum values specification
            TargetSparklineSetting settingTar = new TargetSparklineSetting();
            sheet.SparklineContainer.Add(sparkTar);//add spark line group to SpreadSheet
            sparkTar.Setting = settingTar;//Set the group setting
            sparkTar.Renderer = new TargetSparklineRenderer(100);//Set the group render

            //Add the spark line to the group
            sparkTar.Add(spark);
        }

        /// <summary>
        /// Writes the ten trend kinds down column col, advancing row after each write.
        /// </summary>
        private void LoadMetricMeasures(SheetView sheet, int row, int col)
        {
            foreach (var item in _trendTypes)
            {
                sheet.Cells[row++, col].Value = item;
            }
        }

        /// <summary>
        /// Writes each KPI's key in column col-2 and its name in a three-column span from col, one
        /// row per item in enumeration order; with col 2 that is column 0 and columns 2–4.
        /// </summary>
        private void LoadKPIList(SheetView sheet, int row, int col)
        {
            foreach (var item in _kpiList.Items)
            {
                sheet.Cells[row, col - 2].Value = item.Key;
                sheet.AddSpanCell(row, col, 1, 3);
                sheet.Cells[row++, col].Value = item.Value;
            }
        }
        #endregion

        /// <summary>
        /// Reads both combos and derives all selection state. The month list is capped at the
        /// current month for the current year and holds all twelve otherwise; an empty month cell
        /// gets the last allowed month. The month number is the name's position in the en-US list
        /// plus one, so a name not in that list gives 0, which the DateTime constructor rejects.
        /// </summary>
        private void LoadSelectedMetrics()
        {
            int year = int.Parse(fpSpread.Sheets[0].Cells["YearCell"].Value.ToString());
            comboCellMonth.Items = _dateFormatInfo.MonthNames.Take(year == DateTime.Now.Year ? DateTime.Now.Month : 12).ToArray();
            if (fpSpread.Sheets[0].Cells["MonthCell"].Text == "")
            {
                fpSpread.Sheets[0].Cells["MonthCell"].Value = comboCellMonth.Items.Last();
            }
            int month = _dateFormatInfo.MonthNames.ToList().IndexOf(fpSpread.Sheets[0].Cells["MonthCell"].Value.ToString()) + 1;
            _date = new DateTime(year, month, 1);
            // Sorted by Month because LoadYearlyData writes entries row by row in list order.
            _currentYearMasterList = _targetMasterList.Where(t => t.Year == year).OrderBy(t => t.Month).ToList();
            _previousYearMasterList = _targetMasterList.Where(t => t.Year == year - 1).OrderBy(t => t.Month).ToList();
            // Fills the column 9 header of the metric table; a March selection shows "Mar/"
            // followed by the four-digit year.
            fpSpread.Sheets[0].Cells["MonthYearCell"].Value = _date.ToString("MMM") + "/" + _date.ToString("yyyy");
            // Hides rows 31–47, the previous-year block and its separator, when that year has no
            // data.
            fpSpread.ActiveSheet.Rows[31, 47].Visible = _previousYearMasterList.Count == 0 ? false : true;
        }

        /// <summary>
        /// Clears the no-data message at (2,3), the metric cells in columns col and col+1 for every
        /// KPI row, and the sparklines in ten rows from row at columns col-3 and col+2 (6 and 11 on
        /// load), so the loaders can add fresh ones.
        /// </summary>
        private void ClearPreviousData(SheetView sheet, int row, int col)
        {
            sheet.Cells[2, 3].ResetValue();
            sheet.Cells[row, col, row + _kpiList.Items.Count - 1, col + 1].ResetValue();
            sheet.ClearSparklines(new CellRange(row, col - 3, 10, 1));
            sheet.ClearSparklines(new CellRange(row, col + 2, 10, 1));
        }

        /// <summary>
        /// Clears the previous selection's output first, then either shows the no-data message in
        /// the merged cell at (row-2, col-6) and stops, or blanks that message and writes the
        /// formulas.
        /// </summary>
        private void LoadMetrics(SheetView sheet, int row, int col)
        {
            ClearPreviousData(sheet, row, col);//Clear sparklines before switching to previous month or year

            if (!_currentYearMasterList.Where(m => m.Year == _date.Year && m.Month == _date.Month).Any())
            {
                //Show no data message
                sheet.Cells[row - 2, col - 6].Value = "No data available for " + _date.ToString("MMM, yyyy");
                return;
            }
            else
                sheet.Cells[row - 2, col - 6].Value = string.Empty;

            LoadActualAndTargetMetrics(sheet, row, col);
        }

        /// <summary>
        /// Writes an actual formula into column col and a target formula into col+1 for KPIs i =
        /// 1..10, choosing the form from _trendTypes[i-1]. KPI i's Actual column letter is 'A'+2i
        /// and its Target letter the next one; month m is A1 row 19+m in the current-year table and
        /// 36+m in the previous-year table.
        /// </summary>
        private void LoadActualAndTargetMetrics(SheetView sheet, int row, int col)
        {
            // Same month of the previous year, or null when missing; a null turns every yoy KPI
            // into the ytd form.
            TargetMaster previousData = _previousYearMasterList.Where(p => p.Month == _date.Month).FirstOrDefault();

            for (int i = 1; i <= _trendTypes.Count(); i++)
            {
                string actual = string.Empty, target = string.Empty;
                // Percent KPIs show the month's own cells: for i=3 in April the pair is
                // Sheet1!$G$23 and Sheet1!$H$23.
                if (_trendTypes[i - 1] == "%")
                {                                      // % Metric - Value in same cell
                    // The kind actually used is written into column col-2 of the KPI row.
                    sheet.Cells[row + i - 1, col - 2].Value = "%";                                       // Sparkline setting value
                    actual = string.Format("Sheet1!${0}${1}", (char)('A' + (2 * i)), 19 + _date.Month);  // Need to convert string to char. So use this formatting.
                    target = string.Format("Sheet1!${0}${1}", (char)('A' + (2 * i) + 1), 19 + _date.Month);
                }
                else if (_trendTypes[i - 1] == "ytd" || previousData == null)
                {        // ytd/yoy Metric - Two columns used to find value.
                    sheet.Cells[row + i - 1, col - 2].Value = "ytd";                                     // Sparkline setting value
                    // Year to date: target is the targets summed through month m over the
                    // full-year target (rows 20–31); actual is the actuals summed through m over
                    // that same full-year target. For i=1 in March the actual is
                    // SUM(Sheet1!$C$20:$C$22) / SUM(Sheet1!$D$20:$D$31).
                    target = "SUM(Sheet1!$" + (char)('A' + ((2 * i) + 1)) + // $ sign to make relative<->absolute
                              "$20:" + string.Format("${0}${1}) / SUM(Sheet1!$", (char)('A' + (i * 2) + 1), 19 + _date.Month) +
                              (char)('A' + (i * 2) + 1) + "$20:$" + (char)('A' + (i * 2) + 1) + "$" + string.Format("{0})", 31);
                    actual = "SUM(Sheet1!$" + (char)('A' + (2 * i)) +
                               "$20:" + string.Format("${0}${1}) / SUM(Sheet1!$", (char)('A' + (i * 2)), 19 + _date.Month) +
                              (char)('A' + (i * 2) + 1) + "$20:$" + (char)('A' + (i * 2) + 1) + "$" + string.Format("{0})", 31);
                }
                else
                {
                    sheet.Cells[row + i - 1, col - 2].Value = "yoy";                                     // Sparkline setting value
                    // Year over year: the change from the same month last year, divided by last
                    // year's value. For i=7 in February: (Sheet1!$O$21 - Sheet1!$O$38) /
                    // Sheet1!$O$38, with column P for the target.
                    actual = "(Sheet1!$" + (char)('A' + (2 * i)) + "$" + string.Format("{0} - Sheet1!${1}${2}) / ", 19 + _date.Month, (char)('A' + (2 * i)), 36 + _date.Month) +
                              string.Format("Sheet1!${0}${1}", (char)('A' + (2 * i)), 36 + _date.Month);
                    target = "(Sheet1!$" + (char)('A' + (2 * i + 1)) + "$" + string.Format("{0} - Sheet1!{1}${2}) / ", 19 + _date.Month, (char)('A' + (2 * i + 1)), 36 + _date.Month) +
                              string.Format("Sheet1!${0}${1}", (char)('A' + (2 * i + 1)), 36 + _date.Month);
                }
                // These are the cells the target sparkline and the status dot of the same row
                // read.
                sheet.Cells[row + i - 1, col].Formula = actual;
                sheet.Cells[row + i - 1, col + 1].Formula = target;
            }
        }

        /// <summary>
        /// One status dot per KPI row at column col, judged from that row's metric cells.
        /// </summary>
        private void LoadCircularIcons(SheetView sheet, int row, int col)
        {
            for (int i = 0; i < _kpiList.Items.Count; i++)
            {
                UpdateCircularIcon(sheet, row + i, col);
            }
        }

        /// <summary>
        /// Reads the actual at col+8 and the target at col+9 (columns 9 and 10 on load); a value
        /// that does not parse becomes 1 and is written back. The dot turns orange when the actual
        /// is below 95% of target and yellow within 95%–105% with both values nonzero; otherwise it
        /// is removed. With target 1, actual 0.9 is orange, 1.02 yellow and 1.2 blank.
        /// </summary>
        private void UpdateCircularIcon(SheetView sheet, int row, int col)
        {
            double actual = 0;
            double target = 0;

            if (!double.TryParse(sheet.Cells[row, col + 8].Value.ToString(), out actual))
            {
                actual = 1;
                sheet.Cells[row, col + 8].Value = 1;
            }
            if (!double.TryParse(sheet.Cells[row, col + 9].Value.ToString(), out target))
            {
                target = 1;
                sheet.Cells[row, col + 9].Value = 1;
            }

            sheet.Cells[row, col].Value = _circularSymbol;
            if (actual < (0.95 * target))
            {
                sheet.Cells[row, col].ForeColor = Color.Orange;
            }
            else if (actual >= (0.95 * target) && actual <= (1.05 * target) && actual != 0 && target != 0)
            {
                sheet.Cells[row, col].ForeColor = Color.Yellow;
            }
            else
            {
                // Covers actuals above 105% of target and the zero cases: actual 0 with target 0
                // fails both tests above.
                sheet.Cells[row, col].Value = string.Empty;
            }
        }
    }
}
