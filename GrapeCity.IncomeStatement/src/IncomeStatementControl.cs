/*
 * Fills an income statement spreadsheet from a template with monthly business figures for one
 * year, and lets the user switch the year. All stats are fetched once at construction. On load,
 * the template is opened, rows are tagged and a year combo is added, and the current year is
 * written in. Choosing another year clears the monthly value cells and rewrites them from the
 * cached stats.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Spread.Common.DataStore;
using Spread.Common.DataStore.DataSourceEntities;
using Spread.Common.DataStore.Models;
using Spread.Common.Features.Sample;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;

namespace GrapeCity.IncomeStatement
{
    public partial class IncomeStatementControl : BaseSampleControl
    {
        /// <summary>
        /// Every stat from the data source, loaded once in the constructor and filtered per year
        /// later.
        /// </summary>
        private List<BusinessStat> _businessStats;
        /// <summary>
        /// The subset written by the last LoadBusinessStats call.
        /// </summary>
        private List<BusinessStat> _currentYearStats;
        private IncomeStatementDataSource _dataSource;

        public IncomeStatementControl()
        {
            InitializeComponent();
            _dataSource = new DataService().IncomeStatementDataSource;
            _businessStats = _dataSource.GetAllBusinessStats();

            // The template and sheet setup wait for Load, while the data is already cached here.
            Load += IncomeStatementControl_Load;
        }

        private void IncomeStatementControl_Load(object sender, EventArgs e)
        {
            // The template must be opened before SetSheetProperties runs, because opening it
            // replaces the sheet's contents.
            fpSpread.ActiveSheet.OpenExcel("Template\\IncomeStatement.xlsx", 0);
            SetSheetProperties(fpSpread.ActiveSheet);
            LoadBusinessStats(fpSpread.ActiveSheet, 4, DateTime.Now.Year);
        }

        private void ComboCell_EditingStopped(object sender, EventArgs e)
        {
            // Reads the combo back through its "YearCell" tag, not through a fixed cell address.
            var selectedYear = Convert.ToInt32(fpSpread.ActiveSheet.Cells["YearCell"].Value);
            // These four ranges cover the tagged rows and the monthly columns 4 to 15, so months
            // missing from the new year do not keep the old values.
            ClearContents(fpSpread.ActiveSheet, 9, 4, 11, 15);
            ClearContents(fpSpread.ActiveSheet, 14, 4, 15, 15);
            ClearContents(fpSpread.ActiveSheet, 20, 4, 25, 15);
            ClearContents(fpSpread.ActiveSheet, 30, 4, 32, 15);
            LoadBusinessStats(fpSpread.ActiveSheet, 4, selectedYear);
        }

        private void SetSheetProperties(SheetView sheet)
        {
            fpSpread.SuspendLayout();
            sheet.RowCount = 38;
            sheet.ColumnCount = 16;
            sheet.SheetName = "Income Statement";
            sheet.FpSpread.ButtonDrawMode = ButtonDrawModes.Always;

            // Each tag matches a Revenue or Expense property name, and LoadBusinessStats finds its
            // target row by this tag.
            sheet.Cells[9, 1].Tag = "Product";
            sheet.Cells[10, 1].Tag = "Services";
            sheet.Cells[11, 1].Tag = "Other";
            sheet.Cells[14, 1].Tag = "CostOfGoods";
            sheet.Cells[15, 1].Tag = "DirectCharges";
            sheet.Cells[20, 1].Tag = "PayrollCost";
            sheet.Cells[21, 1].Tag = "AdminstrativeCost";
            sheet.Cells[22, 1].Tag = "TravelCost";
            sheet.Cells[23, 1].Tag = "MarketingCost";
            sheet.Cells[24, 1].Tag = "OutsourcingCost";
            sheet.Cells[25, 1].Tag = "UtilityCost";
            sheet.Cells[30, 1].Tag = "InterestExpense";
            sheet.Cells[31, 1].Tag = "InterestIncome";
            sheet.Cells[32, 1].Tag = "DepreciationCost";

            sheet.Protect = false;
            // Unlocks everything from row 8, column 2 onward, so the data area stays editable.
            sheet.Cells[8, 2, sheet.RowCount - 1, sheet.ColumnCount - 1].Locked = false;

            AddComboSelector(sheet, 1, 3);

            fpSpread.ResumeLayout(true);
        }

        private void AddComboSelector(SheetView sheet, int row, int col)
        {
            // Offers the current year and the two years before it;
            // StopEditingAfterDropDownItemSelected ends the edit on selection, which raises
            // EditingStopped.
            var comboBoxCellType = new ComboBoxCellType
            {
                Editable = false,
                DropDownOptions = FarPoint.Win.DropDownOptions.NoButtons,
                Items = new[]
                {
                    (DateTime.Now.Year - 2).ToString(),
                    (DateTime.Now.Year - 1).ToString(),
                    DateTime.Now.Year.ToString()
                },
                StopEditingAfterDropDownItemSelected = true
            };
            comboBoxCellType.EditingStopped += ComboCell_EditingStopped;

            // The combo spans two columns, col and col + 1.
            sheet.AddSpanCell(row, col, 1, 2);
            sheet.Cells[row, col].HorizontalAlignment = CellHorizontalAlignment.Center;
            sheet.Cells[row, col].VerticalAlignment = CellVerticalAlignment.Center;
            sheet.Cells[row, col].Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular);
            sheet.Cells[row, col].CellType = comboBoxCellType;
            sheet.Cells[row, col].Value = DateTime.Now.Year.ToString();
            sheet.Cells[row, col].Tag = "YearCell";
            sheet.Cells[row, col].Locked = false;
        }

        private void LoadBusinessStats(SheetView sheet, int col, int year)
        {
            var now = DateTime.Now.Date;
            _currentYearStats = _businessStats.Where(stat => stat.Year == year).ToList();
            // First() throws if the cache has no stat for the year. For the current year, months
            // after today are dropped.
            if (_currentYearStats.First().Year == now.Year)
            {
                _currentYearStats =
                    _currentYearStats.Where(stat => stat.Month <= now.Month).ToList();
            }

            // Property lists come from the first stat and are paired by index with their names,
            // which double as row tags.
            var revenueProperties = _businessStats[0].Revenue.GetType().GetProperties();
            var expenseProperties = _businessStats[0].Expense.GetType().GetProperties();

            List<string> revenueTags = revenueProperties.Select(prop => prop.Name).ToList();
            List<string> expenseTags = expenseProperties.Select(prop => prop.Name).ToList();

            // Recalculation is off during the bulk writes and resumes once afterwards.
            sheet.AutoCalculation = false;
            fpSpread.SuspendLayout();
            foreach (BusinessStat stat in _currentYearStats)
            {
                for (int i = 0; i < revenueProperties.Count(); i++)
                {
                    // The month picks the column: with col 4, January goes to column 4 and
                    // December to column 15.
                    sheet.Cells[sheet.Cells[revenueTags[i]].Row.Index, col + stat.Month - 1].Value =
                        revenueProperties[i].GetValue(stat.Revenue);
                }

                for (int i = 0; i < expenseProperties.Count(); i++)
                {
                    // These two are skipped here and written together below.
                    if (expenseTags[i] != "DepreciationCost" && expenseTags[i] != "AmortizationCost")
                    {
                        sheet.Cells[sheet.Cells[expenseTags[i]].Row.Index, col + stat.Month - 1].Value =
                            expenseProperties[i].GetValue(stat.Expense);
                    }
                }

                // Depreciation and amortization share one row, so 100 and 20 give 120.
                sheet.Cells[sheet.Cells["DepreciationCost"].Row.Index, col + stat.Month - 1].Value =
                    stat.Expense.DepreciationCost + stat.Expense.AmortizationCost;
            }
            sheet.AutoCalculation = true;
            fpSpread.ResumeLayout(true);
        }

        private void ClearContents(SheetView sheet, int row, int col, int endRow, int endCol)
        {
            // Turns inclusive ends into counts: rows 9 to 11 give 3 rows, columns 4 to 15 give 12.
            sheet.ClearRange(row, col, endRow - row + 1, endCol - col + 1, true);
        }
    }
}
