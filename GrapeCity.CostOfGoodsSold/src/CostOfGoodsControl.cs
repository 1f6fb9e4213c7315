using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Spread.Common.DataStore;
using Spread.Common.DataStore.DataSourceEntities;
using Spread.Common.DataStore.Model;
using Spread.Common.Features.Sample;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;

namespace GrapeCity.CostOfGoodsSold
{
    public partial class CostOfGoodsControl : BaseSampleControl
    {
        private COGSDataSource _dataSource;

        private List<string> _costOfSalesCategories;
        private List<string> _revenueCategories;
        private List<string> _expenses;
        private DateTime _date;

        public CostOfGoodsControl()
        {
            InitializeComponent();
            // set up datasource
            _dataSource = new DataService().COGSDataSource;

            // setup category lists
            this._costOfSalesCategories = new List<string>();
            this._revenueCategories = new List<string>();
            // Both lists hold seven entries, the count SetLabels indexes and GetCOGSStats is asked
            // for.
            for (int i = 1; i <= 7; i++)
            {
                this._costOfSalesCategories.Add(string.Format("Category {0}", i));
                this._revenueCategories.Add(string.Format("Category {0}", i));
            }

            this._expenses = new List<string>
            {
                "Salary Expenses",
                "Payroll Expenses",
                "Outside services",
                "Supplies (office and operating)",
                "Repairs and maintainance",
                "Advertising",
                "Car, delivery and travel",
                "Accounting and legal",
                "Rent",
                "Telephone",
                "Utilities",
                "Insurance",
                "Taxes (real estate, etc.)",
                "Interest",
                "Depreciation",
                "Other expenses (specify)",
                "Other expenses (specify)",
                "Other expenses (specify)",
                "Misc. (unspecified)"
            };
            this.Load += Form1_Load;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // using the Tag context property to differentiate different cells
            this.fpSpread.SuspendLayout();
            this.fpSpread.OpenExcel("Template/COGS.xlsx");
            // The tag lets the edit handlers pick out the fiscal date cell by name rather than by
            // its row and column.
            this.fpSpread.ActiveSheet.Cells[1, 17].Tag = "FiscalDate";
            
            // The first view is December 31 of last year, which is always before today and so
            // passes the same rule later edits must meet.
            _date = new DateTime(DateTime.Now.Year - 1, 12, 31);
            fpSpread.ActiveSheet.Cells["FiscalDate"].Text = string.Format("{0:d}", _date);

            // Only this cell is unlocked, so it is the one input the user is meant to edit.
            fpSpread.ActiveSheet.Cells["FiscalDate"].Locked = false;

            SetupSheet(fpSpread.ActiveSheet);
            LoadStats(fpSpread.ActiveSheet);
            this.fpSpread.ResumeLayout(true);
            // Handlers are attached after the first load so the setup writes do not fire them.
            fpSpread.Change += FpSpread_Change;
            fpSpread.EditChange += FpSpread_EditChange;
        }

        //Disable auto calculation while the fiscal date is being edited
        private void FpSpread_EditChange(object sender, EditorNotifyEventArgs e)
        {
            // Turning AutoCalculation off is undone only in FpSpread_Change, on its FiscalDate
            // branch; an edit that never fires Change leaves it off.
            if (fpSpread.ActiveSheet.Cells[e.Row, e.Column].Tag?.ToString() == "FiscalDate")
            {
                fpSpread.ActiveSheet.AutoCalculation = false;
            }
        }

        // when a cell changes, if it is the fiscal date cell then the spreadsheet will be refreshed
        private void FpSpread_Change(object sender, ChangeEventArgs e)
        {
            var sheet = fpSpread.ActiveSheet;
            if (sheet.Cells[e.Row, e.Column].Tag?.ToString() == "FiscalDate")
            {
                // TryParse overwrites dt in every case, so this starting value never reaches the
                // comparison.
                var dt = DateTime.MaxValue;
                //Verify the new date format and check if it's less than today
                if (DateTime.TryParse(sheet.Cells["FiscalDate"].Text, out dt) && dt.Date < DateTime.Now.Date)
                {
                    fpSpread.SuspendLayout();
                    // clear all the cells
                    this.ClearCells(sheet);

                    // _date changes only after a date parses and is before today; the refusal
                    // branch relies on it holding the last accepted date.
                    this._date = dt;

                    // load the new cells
                    this.LoadStats(sheet);

                    fpSpread.ResumeLayout(true);
                }
                else
                {
                    MessageBox.Show(@"Date must be valid and less than current date.", @"Invalid Date", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // The handler is detached while the old date is written back, so the restore
                    // does not re-enter this method and re-validate its own value.
                    fpSpread.Change -= FpSpread_Change;
                    // On a refused date the sheet shows _date again, which keeps the cell in step
                    // with the figures already loaded.
                    sheet.Cells["FiscalDate"].Value = this._date;
                    fpSpread.Change += FpSpread_Change;
                }

                //re-enable auto calculation
                sheet.AutoCalculation = true;
            }
        }

        private void SetupSheet(SheetView sheet)
        {
            // set up the row tags for scraping the data from the view
            for (var i = 1; i <= 7; i++)
            {
                // Revenue tags go on rows 5 to 11 and cost tags on rows 15 to 21, the same rows
                // SetLabels and LoadStats write.
                sheet.Rows[4 + i].Tag = $"Revenue_Category{i}";
                sheet.Rows[14 + i].Tag = $"CostOfSales_Category{i}";
            }
            // Expense tags run from row 27 in the order of _expenses, so the label in a row and
            // its tag match one for one.
            sheet.Rows[27].Tag = "SalaryExpenses";
            sheet.Rows[28].Tag = "PayrollExpenses";
            sheet.Rows[29].Tag = "OutsideServices";
            sheet.Rows[30].Tag = "Supplies";
            sheet.Rows[31].Tag = "Repairs";
            sheet.Rows[32].Tag = "Advertising";
            sheet.Rows[33].Tag = "CarDelivery";
            sheet.Rows[34].Tag = "Accounting";
            sheet.Rows[35].Tag = "Rent";
            sheet.Rows[36].Tag = "Telephone";
            sheet.Rows[37].Tag = "Utilities";
            sheet.Rows[38].Tag = "Insurance";
            sheet.Rows[39].Tag = "Taxes";
            sheet.Rows[40].Tag = "Interest";
            sheet.Rows[41].Tag = "Depreciation";
            sheet.Rows[42].Tag = "OtherExpenses1";
            sheet.Rows[43].Tag = "OtherExpenses2";
            sheet.Rows[44].Tag = "OtherExpenses3";
            sheet.Rows[45].Tag = "Miscellaneous";

            this.SetCellTypes(sheet);
            this.SetLabels(sheet);
        }

        // Set labels for the categories and expenses
        private void SetLabels(SheetView sheet)
        {
            for (var i = 0; i < 7; i++)
            {
                sheet.Cells[5 + i, 1].Value = this._revenueCategories[i];
                sheet.Cells[15 + i, 1].Value = this._costOfSalesCategories[i];
            }

            // Nineteen expense labels fill rows 27 to 45, which is what SetupSheet tags.
            for (var i = 0; i < this._expenses.Count; i++)
            {
                sheet.Cells[27 + i, 1].Value = this._expenses[i];
            }
        }

        private void SetCellTypes(SheetView sheet)
        {
            this.fpSpread.SuspendLayout();
            
            // set up money value cell types
            var celltype = new CurrencyCellType { DecimalPlaces = 0 };
            int column = 3;
            // Thirteen columns get a money type (3 to 27, every second column), while ClearCells
            // resets and LoadStats fills twelve.
            for (var i = 0; i < 13; i++)
            {
                // Ranges run one row past the seven categories and nineteen expenses, taking in
                // the total rows of the template.
                sheet.Cells[5, column, 12, column].CellType = celltype; // revenue categories
                sheet.Cells[15, column, 22, column].CellType = celltype; // costofsales categories
                sheet.Cells[24, column].CellType = celltype; // total cost of goods sold
                sheet.Cells[27, column, 46, column].CellType = celltype; // expenses
                sheet.Cells[48, column].CellType = celltype; // total operating costs

                column += 2;
            }

            this.fpSpread.ResumeLayout(true);
        }

        private void ClearCells(SheetView sheet)
        {
            int column = 3;
            // Totals are not reset here; they stay template formulas over the cleared cells.
            for (var i = 0; i < 12; i++)
            {
                sheet.Cells[5, column, 11, column].ResetValue(); // revenue categories
                sheet.Cells[15, column, 21, column].ResetValue(); // costofsales categories
                sheet.Cells[27, column, 45, column].ResetValue(); // expenses 

                column += 2;
            }
        }

        private void LoadStats(SheetView sheet)
        {
            // loads the data for each dated column of the sheet,
            // stopping at the first column dated after today
            for (var fyear = 0; fyear < 12; fyear++)
            {
                //set up x and y offsets to where to place the data
                int y = 5;
                // Dated columns sit two apart from column 3: month 0 is column 3, month 11 is
                // column 25.
                int x = 3 + 2 * fyear;
                try
                {
                    DateTime curDateTime;
                    // The date header is two rows above the first data row, in row 3 of the
                    // column.
                    var colValue = sheet.Cells[y - 2, x].Value;
                    if(colValue is double)
                    {
                        curDateTime = DateTime.FromOADate((double)colValue);
                    }
                    else if(colValue is DateTime)
                    {
                        curDateTime = (DateTime)colValue;
                    }
                    else
                    {
                        // A header that is neither a double nor a DateTime is parsed from its
                        // text; a value that cannot be converted this way throws
                        // FormatException and skips the column.
                        curDateTime = Convert.ToDateTime(sheet.Cells[y - 2, x].Text);
                    }

                    var stopDate = curDateTime.Date;
                    // The loop breaks at the first column dated after today, so later months stay
                    // empty.
                    if(stopDate > DateTime.Now.Date)
                    {
                        break;
                    }

                    var data = this._dataSource.GetCOGSStats(curDateTime, 7, 7);

                    foreach (int village in data.CategoryRevenues)
                    {
                        sheet.Cells[y++, x].Value = village;
                    }

                    // After the revenue rows y is past them; adding 3 puts the costs at row 15
                    // when seven revenues were written.
                    y += 3;
                    foreach (int payment in data.CategoryCosts)
                    {
                        sheet.Cells[y++, x].Value = payment;
                    }

                    // have to skip Others first because it's a list and rows map to expense types 1:1
                    foreach (var income in data.Expenses.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).ToList()) 
                    {
                        if (income.Name != "Others")
                        {
                            // Each expense property name must match a row tag set in SetupSheet,
                            // or the row lookup fails.
                            sheet.Cells[sheet.Rows[income.Name].Index, x].Value = income.GetValue(data.Expenses);
                        }
                    }

                    // Others fills rows 42 to 44, the three OtherExpenses rows.
                    y = 42;
                    foreach (int income in data.Expenses.Others) { 
                        sheet.Cells[y++, x].Value = income;
                    }
                }
                catch (FormatException)
                {
                    // a column without a valid date is skipped so the rest of the sheet can be displayed
                }
            }
        }
    }
}
