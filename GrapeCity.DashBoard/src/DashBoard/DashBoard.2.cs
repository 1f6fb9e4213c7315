/*
 * Builds a sales dashboard in a two-sheet Spread control. Sheet 1 ("Data") holds the bound tables
 * for product targets, product sales, regional sales, top customers and company share for one
 * selected year. Sheet 0 ("Dashboard") shows formulas, line, circle and bullet sparklines that
 * point back into those Data cells by reference. The constructor loads the source collections and
 * hooks the year combo and Load events. Load then runs styling, cell types, protection, data
 * binding, sparklines, borders and headers in a fixed order. UpdateDataInSpread and
 * BuildSparklines walk the same six blocks with the same row cursor, so each block's Data rows
 * must agree between them.
 */
using GrapeCity.Dashboard.OperationalModel;
using GrapeCity.Dashboard.Sparklines;
using Spread.Common.DataStore;
using Spread.Common.DataStore.Models;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Chart;
using FarPoint.Win.Spread.Data;
using Spread.Common.Features.Sample;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GrapeCity.Dashboard
{
    /// <summary>
    /// User control that owns the Spread control, the per-year query objects and the lists they
    /// return. It also holds the shared row and column cursors used while laying blocks onto the
    /// Data sheet.
    /// </summary>
    public class Dashboard : BaseSampleControl
    {
        #region variables
        /// <summary>
        /// Query objects built once from the loaded items; UpdateDataInSpread asks them for a
        /// filtered list each time the year changes.
        /// </summary>
        private ProductSale _productSale;
        private ProductTarget _productTarget;
        private RegionalSale _regionalSale;
        private CustomerSale _customerSale;
        private CompanyShare _companyShare;

        /// <summary>
        /// Lists for the currently selected year. They are replaced on every UpdateDataInSpread,
        /// and their counts drive block positions, border heights and the final row count.
        /// </summary>
        private List<ProductSale> _productSaleList;
        private List<ProductTarget> _productTargetList;
        private List<RegionalSale> _regionalSaleList;
        private List<CustomerSale> _customerSaleListByTopRevenue;
        private List<CustomerSale> _customerSaleListByTopRegion;
        private List<CompanyShare> _companyShareList;
        /// <summary>
        /// Single bullet-sparkline group shared by every bullet cell. It is created and attached to
        /// the active sheet on the first BindSparklineInRow call, and later calls only add to it.
        /// </summary>
        private BulletChartSparklineGroup _bullGroup;
        /// <summary>
        /// Selected year as text. SetCellType must set it before UpdateDataInSpread runs, because
        /// that method parses it with Convert.ToInt32.
        /// </summary>
        private string _selectedYr = "";
        /// <summary>
        /// Data-sheet row where the next block's data starts. It starts at 2 so the block title
        /// (startRow - 2) and the column-name row (startRow - 1) fit above it.
        /// </summary>
        private int _startRow = 2;
        private CurrencyCellType _currencyCellType;
        private PercentCellType _percentCellType;
        private List<string> _year;
        /// <summary>
        /// One-row, twelve-column array, so SetArray writes the month names across a single row.
        /// </summary>
        private string[,] _monthHeadres;
        private Font _headerFont;
        private Font _columnHeaderFont;
        /// <summary>
        /// Data-sheet column cursor. BindDataToSpread advances it by the bound column count so the
        /// month array lands to the right of the bound columns.
        /// </summary>
        private int _startCol;
        private IContainer components;
        /// <summary>
        /// The control and its two sheets; index 0 is the visible dashboard and index 1 is the
        /// "Data" sheet that all formulas reference.
        /// </summary>
        private FpSpread fpSpread;
        private SheetView fpSpread_Sheet1;
        private SheetView fpSpread_Sheet2;
        #endregion
        public Dashboard()
        {
            // The Spread control must exist before the handlers are attached, and the data must be
            // loaded before Load binds it.
            InitializeComponent();
            ObjectCreationAndLoad();
            fpSpread.ComboSelChange += FpSpread_ComboSelChange;
            Load += DashBoard_Load;
        }

        /// <summary>
        /// Handles a change in the year combo on the Dashboard sheet and rebinds the Data sheet for
        /// the new year. Layout is suspended during the rebind so the many cell writes are not
        /// redrawn one by one.
        /// </summary>
        private void FpSpread_ComboSelChange(object sender, EditorNotifyEventArgs e)
        {
            // The only combo cell on the sheet is the year selector at row 1, column 24, set up in
            // SetCellType.
            var yr = (e.EditingControl as FarPoint.Win.FpCombo).SelectedItem.ToString();
            // Picking the year already shown does nothing, which avoids rebinding identical data.
            if (_selectedYr.Equals(yr))
            {
                return;
            }
            // Only years present in _year are accepted. Any other text leaves the previous year in
            // place, so _selectedYr always stays parseable.
            _selectedYr = _year.IndexOf(yr) >= 0 ? _year[_year.IndexOf(yr)] : _selectedYr;
            // The cell text is written back so the selector shows the year actually in use.
            fpSpread.Sheets[0].Cells[1, 24].Text = _selectedYr.ToString();
            fpSpread.SuspendLayout();
            UpdateDataInSpread();
            fpSpread.ResumeLayout();

        }

        /// <summary>
        /// Order matters here. SetCellType fills _year and _selectedYr before UpdateDataInSpread
        /// parses the year. UpdateDataInSpread fills the lists whose counts BuildSparklines,
        /// BuildBorderOfChart and the row count below rely on, and it makes the Dashboard sheet
        /// active before sparklines are added to ActiveSheet.
        /// </summary>
        private void DashBoard_Load(object sender, EventArgs e)
        {
            SetColumnsRowsVisibility();
            SetColor();
            SetFont_Alignment_Text();
            SetCellType();
            SetColWidthRowHeight();
            ProtectSheetToEnterValue();
            UpdateDataInSpread();
            BuildSparklines(); ;
            BuildBorderOfChart();
            SetHeardersInChart();
            // The sheet is trimmed after layout, for example 46 + 5 = 51 rows when five top
            // customers by region are shown. The 27 columns match the widths set for columns 0 to
            // 26.
            fpSpread.Sheets[0].RowCount = 46 + _customerSaleListByTopRegion.Count;
            fpSpread.Sheets[0].ColumnCount = 27;



        }


        #region helper method


        /// <summary>
        /// Loads every dashboard collection once and hands the raw collections to the query
        /// objects. It also creates the shared cell types, fonts and month header array reused by
        /// every rebind.
        /// </summary>
        private void ObjectCreationAndLoad()
        {
            var _db = new DataService().DashBoardDataSource;
            var items = _db.LoadDashBoardItems();

            _productSale = new ProductSale(items.Invoices, items.Sales, items.Products);
            _productTarget = new ProductTarget(_productSaleList, items.TargetMasters);
            _regionalSale = new RegionalSale(items.Regions, items.Customers, items.Invoices);
            _customerSale = new CustomerSale(items.Customers, items.CustomerTargets, items.Invoices);
            _companyShare = new CompanyShare(items.Companies, items.MarketSales);
            // Currency format for bound money columns: no negatives accepted, a $ prefix,
            // thousands separators and two decimals.
            _currencyCellType = new CurrencyCellType()
            {
                MinimumValue = 0m,
                CurrencySymbol = "$",
                ShowSeparator = true,
                DecimalPlaces = 2,
                PositiveFormat = CurrencyPositiveFormat.CurrencySymbolBefore
            };
            // Percent format used by the company-share percentage column and its dashboard display
            // column.
            _percentCellType = new PercentCellType()
            {
                MinimumValue = 0,
                ShowSeparator = true,
                PercentSign = "%"
            };
            _headerFont = new Font("MS Sans Serif", 13, FontStyle.Bold);
            _columnHeaderFont = new Font("MS Sans Serif", 9, FontStyle.Bold);
            _monthHeadres = new string[,]
            {
                {"Jan","Feb","Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec"}
            };
        }
        /// <summary>
        /// Column and row headers are hidden on both sheets so the sheets read as a laid-out page
        /// rather than a grid.
        /// </summary>
        private void SetColumnsRowsVisibility()
        {
            fpSpread.Sheets[0].ColumnHeader.Visible = false;
            fpSpread.Sheets[0].RowHeader.Visible = false;
            fpSpread.Sheets[1].ColumnHeader.Visible = false;
            fpSpread.Sheets[1].RowHeader.Visible = false;
        }
        #region update data

        /// <summary>
        /// Rebinds all six data blocks for the selected year, one below another on the Data sheet.
        /// Each block gets a title row, a column-name row and its data rows, followed by the next
        /// block after a gap.
        /// </summary>
        private void UpdateDataInSpread()
        {
            // The cursors are reset so a rebind writes to exactly the same cells as the first
            // bind. The sparklines and formulas on the Dashboard sheet point at those cells by
            // address.
            _startCol = 0;
            _startRow = 2;

            var year = Convert.ToInt32(_selectedYr);
            _productSaleList = _productSale.GetListbyYear(year);
            // ProductTarget is handed the freshly filtered product sales before its own list is
            // requested, so keep this call ahead of GetListByYear.
            _productTarget.UpdateProductSaleList(_productSaleList);
            _productTargetList = _productTarget.GetListByYear(year);
            _regionalSaleList = _regionalSale.GetListByYear(year);
            _customerSaleListByTopRevenue = _customerSale.GetListbyRevenue(year);
            _customerSaleListByTopRegion = _customerSale.GetListbyRegionRevenue(year);
            _companyShareList = _companyShare.GetListByYear(year);

            // Sparkline builders and SetBorder work on ActiveSheet, while the designer leaves
            // sheet 1 active, so the Dashboard sheet is selected here.
            fpSpread.ActiveSheet = fpSpread.Sheets[0];
            // The first six properties of each item are bound; true also writes each item's twelve
            // monthly actuals to the right of them.
            BindDataToSpread<ProductTarget>(_productTargetList, ref _startRow, ref _startCol, 6, "Key Matrics", _headerFont, _columnHeaderFont, true);
            // Advances past the data plus a three-row gap. For example, five targets starting at
            // row 2 put the next block's data at row 10, with its title at 8 and column names at
            // 9.
            _startRow = _startRow + _productTargetList.Count + 3;
            _startCol = 0;

            BindDataToSpread<ProductSale>(_productSaleList, ref _startRow, ref _startCol, 6, "Product Sales", _headerFont, _columnHeaderFont, true);
            _startRow = _startRow + _productSaleList.Count + 3;
            _startCol = 0;

            BindDataToSpread<RegionalSale>(_regionalSaleList, ref _startRow, ref _startCol, 4, "Region Revenue", _headerFont, _columnHeaderFont, true);
            _startRow = _startRow + _regionalSaleList.Count + 3;
            _startCol = 0;

            BindDataToSpread<CustomerSale>(_customerSaleListByTopRevenue, ref _startRow, ref _startCol, 4, "Top Customer by Revenue", _headerFont, _columnHeaderFont);
            _startRow = _startRow + _customerSaleListByTopRevenue.Count + 3;
            _startCol = 0;

            BindDataToSpread<CustomerSale>(_customerSaleListByTopRegion, ref _startRow, ref _startCol, 4, "Top Customer by Region", _headerFont, _columnHeaderFont);
            _startRow = _startRow + _customerSaleListByTopRegion.Count + 3;
            _startCol = 0;

            // The company share block binds three columns. _startRow still holds this block's
            // first data row, because BindDataToSpread only advances the column cursor.
            BindDataToSpread<CompanyShare>(_companyShareList, ref _startRow, ref _startCol, 3, "Company Share in Market", _headerFont, _columnHeaderFont);
            // Fills column 3 with each company's share of the column-2 total, running from the
            // block's first data row up to startRow + count.
            SetFormulaForPercent(_startRow, 2, _companyShareList.Count + _startRow, 3);
        }



        #endregion

        /// <summary>
        /// Writes one titled block to the Data sheet. Column names come from T's public properties
        /// and the first colCount properties are bound through a data-binding adapter. startCol is
        /// advanced by colCount for the caller, while startRow is left unchanged. An empty list
        /// writes a "No record found." message instead of a block.
        /// </summary>
        private void BindDataToSpread<T>(List<T> list, ref int startRow, ref int startCol, int colCount, string dataHeader, Font headerFont, Font colHeaderFont, bool isAddedArray = false)
        {
            // beginRow is a separate counter for the month arrays, so startRow keeps pointing at
            // the first data row.
            var beginRow = startRow;
            var tempCol = startCol;
            // The title spans 30 columns so the blue band covers the whole block, including the
            // month columns.
            fpSpread.Sheets[1].Cells[startRow - 2, 0].Text = dataHeader;
            fpSpread.Sheets[1].AddSpanCell(startRow - 2, 0, 1, 30);
            fpSpread.Sheets[1].Rows[startRow - 2].Font = headerFont;
            fpSpread.Sheets[1].Rows[startRow - 2].BackColor = Color.FromArgb(30, 122, 197);
            fpSpread.Sheets[1].Rows[startRow - 2].ForeColor = Color.White;
            fpSpread.Sheets[1].Rows[startRow - 2].Height = 30;
            fpSpread.Sheets[1].Rows[startRow - 1].BackColor = Color.Gray;
            fpSpread.Sheets[1].Rows[startRow - 1].ForeColor = Color.White;
            fpSpread.Sheets[1].Rows[startRow - 1].Font = colHeaderFont;

            if (list.Count > 0)
            {
                using (SpreadDataBindingAdapter dataBind = new SpreadDataBindingAdapter())
                {
                    // Property names are written in reflection order. Only columns below colCount
                    // get a name, so with startCol 0 and colCount 6 only the first six names
                    // appear.
                    foreach (var item in typeof(T).GetProperties())
                    {
                        var name = item.Name;
                        if (colCount > tempCol)
                        {
                            fpSpread.Sheets[1].Cells[startRow - 1, tempCol].Text = name;
                            tempCol++;
                        }
                    }
                    dataBind.DataSource = list;
                    dataBind.Spread = fpSpread;
                    dataBind.SheetName = "Data";
                    // The mapping places list.Count rows by colCount columns at (startRow,
                    // startCol) on the sheet named "Data".
                    dataBind.MapperInfo = new MapperInfo(startRow, startCol, list.Count, colCount);
                    dataBind.FillSpreadDataByDataSource();
                    // Money formatting starts two columns into the block, skipping the first two
                    // bound columns. For colCount 6 at column 0 that is columns 2 through 5, down
                    // to row startRow + count.
                    fpSpread.Sheets[1].Cells[startRow, startCol + 2, startRow + list.Count, startCol - 1 + colCount].CellType = _currencyCellType;
                    // The month array starts right after the bound columns, so with colCount 6 the
                    // values sit in columns 6 to 17.
                    startCol = startCol + colCount;
                    if (isAddedArray)
                    {
                        // Month names go on the column-name row, above the monthly values.
                        fpSpread.Sheets[1].SetArray(beginRow - 1, startCol, _monthHeadres);
                        foreach (var item in list)
                        {
                            // Read through dynamic, so T must expose TwelveMonthsActual or the
                            // call fails at run time. Each item's array fills one row.
                            fpSpread.Sheets[1].SetArray(beginRow, startCol, ((dynamic)item).TwelveMonthsActual);
                            beginRow++;
                        }
                        fpSpread.Sheets[1].Cells[startRow, startCol, beginRow, startCol + 12].CellType = _currencyCellType;
                    }
                }
            }
            else
            {
                // With no records, a spanned message covers the Dashboard sheet from row 0 and the
                // Data sheet from row 3.
                fpSpread.Sheets[0].AddSpanCell(0, 0, fpSpread.Sheets[0].RowCount, fpSpread.Sheets[0].ColumnCount);
                fpSpread.Sheets[0].Cells[0, 0].Text = "No record found.";
                fpSpread.Sheets[1].AddSpanCell(3, 0, fpSpread.Sheets[0].RowCount, fpSpread.Sheets[0].ColumnCount);
                fpSpread.Sheets[1].Cells[3, 0].Text = "No record found.";
            }
        }
        /// <summary>
        /// Writes a share-of-total formula into destColumn for each row from startRow up to, but
        /// not including, endRow. It then labels and formats the column as a locked percentage.
        /// </summary>
        private void SetFormulaForPercent(int startRow, int srcColumn, int endRow, int destColumn)
        {
            // The column's header label serves as the column letter in the A1-style formula.
            string srcStr = fpSpread.Sheets[1].Columns[srcColumn].Label;
            for (int i = startRow; i < endRow; i++)
            {
                // Cell rows are zero-based and formula rows are one-based. With startRow 40, four
                // rows and source column C, row 40 gets "C41/SUM(C40:C44)". That range starts on
                // the column-name row, whose text SUM skips, and ends on the last data row.
                fpSpread.Sheets[1].Cells[i, destColumn].Formula = srcStr + (i + 1).ToString() + "/SUM(" + srcStr + startRow.ToString() + ":" + srcStr + endRow.ToString() + ")";
            }
            fpSpread.Sheets[1].Cells[startRow - 1, destColumn].Text = "Percentage";
            fpSpread.Sheets[1].Cells[startRow, destColumn, endRow, destColumn].CellType = _percentCellType;
            fpSpread.Sheets[1].Cells[startRow, destColumn, endRow, destColumn].Locked = true;
        }

        /// <summary>
        /// Applies alternating row shading on the Data sheet, a blue band across the dashboard's
        /// first three rows and a light background behind the year selector.
        /// </summary>
        private void SetColor()
        {
            //add alternate row color
            fpSpread.Sheets[1].AlternatingRows.Count = 2;
            fpSpread.Sheets[1].AlternatingRows[0].BackColor = Color.FromArgb(246, 246, 246);
            fpSpread.Sheets[1].AlternatingRows[1].BackColor = Color.FromArgb(228, 228, 228);

            fpSpread.Sheets[0].Rows[0, 2].BackColor = Color.FromArgb(30, 122, 197);
            fpSpread.Sheets[0].Rows[0, 2].ForeColor = Color.White;
            fpSpread.Sheets[0].Cells[1, 23, 1, 24].BackColor = Color.WhiteSmoke;
            fpSpread.Sheets[0].Cells[1, 23, 1, 24].ForeColor = Color.Black;
        }
        /// <summary>
        /// Lays out the dashboard title and year selector in the top three rows and sets the base
        /// fonts and alignments.
        /// </summary>
        private void SetFont_Alignment_Text()
        {
            fpSpread.Sheets[0].Cells[0, 1].Text = "GC Sales Dashboard";
            fpSpread.Sheets[0].AddSpanCell(0, 1, 3, 20);
            // Freezing three rows keeps the title band and year selector visible while scrolling.
            fpSpread.Sheets[0].FrozenRowCount = 3;
            fpSpread.Sheets[0].Cells[1, 21].Text = "Select Year : ";
            fpSpread.Sheets[0].AddSpanCell(1, 21, 1, 3);
            fpSpread.Font = new Font("MS Sans Serif", 9, FontStyle.Regular);
            fpSpread.Sheets[0].Rows[0].Font = new Font("MS Sans Serif", 18, FontStyle.Bold);
            fpSpread.Sheets[0].Cells[1, 21, 1, 25].Font = _columnHeaderFont;
            fpSpread.Sheets[0].Rows[0].HorizontalAlignment = CellHorizontalAlignment.Left;
            fpSpread.Sheets[0].Cells[1, 21].HorizontalAlignment = CellHorizontalAlignment.Right;
            fpSpread.Sheets[0].Cells[1, 24].HorizontalAlignment = CellHorizontalAlignment.Center;
            fpSpread.Sheets[0].Cells[1, 24].Border = new LineBorder(Color.Black, 2);
            fpSpread.Sheets[0].Rows[2].HorizontalAlignment = CellHorizontalAlignment.Center;
            // Top alignment is applied to the rows that exist at this point in Load, before the
            // final RowCount is set.
            fpSpread.Sheets[0].Rows[0, fpSpread.Sheets[0].Rows.Count - 1].VerticalAlignment = CellVerticalAlignment.Top;
            fpSpread.Sheets[0].Cells[1, 0].HorizontalAlignment = CellHorizontalAlignment.Right;
            fpSpread.Sheets[0].Columns[1, 2].HorizontalAlignment = CellHorizontalAlignment.Right;
        }

        /// <summary>
        /// Builds the non-editable year combo and selects the current year. The list holds the
        /// current year and the previous one, plus the year before that in every month except
        /// December.
        /// </summary>
        private void SetCellType()
        {

            ComboBoxCellType cbYear = new ComboBoxCellType();
            _year = new List<string>();
            _year.AddRange(new string[]
            {
                DateTime.Now.Year.ToString()??"",(DateTime.Now.Year-1).ToString()??""
            });

            // For example, in a June the list has three entries (current, current - 1, current -
            // 2), while in a December it has only two.
            if (DateTime.Now.Month < 12)
                _year.Add(DateTime.Now.Year - 2 + "");

            cbYear.Items = _year.ToArray();
            fpSpread.Sheets[0].Cells[1, 24].CellType = cbYear;
            // The initial selection matches the text written to the combo cell below, so the first
            // rebind and the display agree.
            _selectedYr = _year[0];
            cbYear.Editable = false;
            cbYear.MaxDrop = 4;
            fpSpread.Sheets[0].Cells[1, 24].Text = DateTime.Now.Year.ToString()??"";
            // The combo cell is unlocked so it stays usable once ProtectSheetToEnterValue protects
            // the sheet.
            fpSpread.Sheets[0].Cells[1, 24].Locked = false;
            fpSpread.Sheets[0].AddSpanCell(1, 24, 1, 2);
        }



        /// <summary>
        /// Sets fixed column widths and row heights on the Dashboard sheet to match where
        /// CreateSparklines and the header methods write. For example, column 2 holds the trend
        /// line, column 4 the name and columns 5 to 10 the bullet. Later row-height lines override
        /// the 4 to 50 range, and SetBorder overrides some of them again.
        /// </summary>
        private void SetColWidthRowHeight()
        {
            fpSpread.Sheets[0].Columns[0].Width = 10;
            fpSpread.Sheets[0].Columns[1].Width = 15;
            fpSpread.Sheets[0].Columns[2].Width = 170;
            fpSpread.Sheets[0].Columns[3].Width = 35;
            fpSpread.Sheets[0].Columns[4].Width = 100;
            fpSpread.Sheets[0].Columns[5].Width = 15;
            fpSpread.Sheets[0].Columns[6].Width = 72;
            fpSpread.Sheets[0].Columns[7].Width = 15;
            fpSpread.Sheets[0].Columns[8].Width = 72;
            fpSpread.Sheets[0].Columns[9].Width = 15;
            fpSpread.Sheets[0].Columns[10].Width = 72;
            fpSpread.Sheets[0].Columns[11].Width = 15;
            fpSpread.Sheets[0].Columns[12].Width = 70;
            fpSpread.Sheets[0].Columns[13].Width = 10;
            fpSpread.Sheets[0].Columns[14].Width = 10;
            fpSpread.Sheets[0].Columns[15].Width = 20;
            fpSpread.Sheets[0].Columns[16].Width = 180;
            fpSpread.Sheets[0].Columns[17].Width = 15;
            fpSpread.Sheets[0].Columns[18].Width = 72;
            fpSpread.Sheets[0].Columns[19].Width = 15;
            fpSpread.Sheets[0].Columns[20].Width = 72;
            fpSpread.Sheets[0].Columns[21].Width = 15;
            fpSpread.Sheets[0].Columns[22].Width = 72;
            fpSpread.Sheets[0].Columns[23].Width = 15;
            fpSpread.Sheets[0].Columns[24].Width = 70;
            fpSpread.Sheets[0].Columns[25].Width = 10;
            fpSpread.Sheets[0].Columns[26].Width = 10;

            fpSpread.Sheets[0].Rows[0].Height = 12;
            fpSpread.Sheets[0].Rows[1].Height = 25;
            fpSpread.Sheets[0].Rows[2].Height = 12;
            fpSpread.Sheets[0].Rows[4, 50].Height = 22;
            fpSpread.Sheets[0].Rows[3].Height = 15;
            // Rows 21 and 38 are the thin gaps just above the panels that start at rows 22 and 39.
            fpSpread.Sheets[0].Rows[21].Height = 10;
            fpSpread.Sheets[0].Rows[38].Height = 10;

            fpSpread.Sheets[1].Columns[0, 19].Width = 100;
            // Columns 20 and 21 of the Data sheet hold the per-block Max formulas that
            // CreateSparklines writes, so they are narrowed to width 1.
            fpSpread.Sheets[1].Columns[20, 21].Width = 1;
            fpSpread.Sheets[1].Columns[1].Width = 200;
        }

        /// <summary>
        /// Protects the Dashboard sheet and locks everything from row 2 down. That leaves the
        /// unlocked year combo in row 1 as the only place for input.
        /// </summary>
        private void ProtectSheetToEnterValue()
        {
            fpSpread.Sheets[0].Protect = true;
            fpSpread.Sheets[0].Cells[2, 0, fpSpread.Sheets[0].RowCount - 1, fpSpread.Sheets[0].ColumnCount - 1].Locked = true;
        }

        #region Sparkline 
        /// <summary>
        /// Places the sparklines and value cells for each block at fixed dashboard positions. Left
        /// panels start at column 2 and right panels at column 15, with data rows at 9, 27 or 44.
        /// Source rows are found by repeating UpdateDataInSpread's cursor walk, so both must
        /// advance by the same amounts.
        /// </summary>
        private void BuildSparklines()
        {
            _startCol = 0;
            _startRow = 2;

            // Product targets: target column 2, actual 5, good 3 and bad 4 on the Data sheet, with
            // all four shown and a monthly trend line.
            CreateSparklines(_productTargetList, _startRow, 0, 9, 2, 2, 5, 3, 4, -1, -1, true, true, true, true, false, true);
            // Column 11 is destCol 2 + 9, where each row's actual value is displayed.
            fpSpread.Sheets[0].Cells[9, 11, 9 + _productTargetList.Count, 11].CellType = _currencyCellType;
            _startRow = _startRow + _productTargetList.Count + 3;
            _startCol = 0;

            // Product sales: target 4, actual 5, target units 2 and actual units 3. Units are
            // printed, so the value cell shows units rather than revenue.
            CreateSparklines(_productSaleList, _startRow, 0, 27, 2, 4, 5, -1, -1, 2, 3, true, true, false, false, true, true);
            _startRow = _startRow + _productSaleList.Count + 3;
            _startCol = 0;

            CreateSparklines(_regionalSaleList, _startRow, 0, 44, 2, 2, 3, -1, -1, -1, -1, true, true, false, false, false, true);
            fpSpread.Sheets[0].Cells[44, 11, 44 + _regionalSaleList.Count, 11].CellType = _currencyCellType;
            _startRow = _startRow + _regionalSaleList.Count + 3;
            _startCol = 0;

            // Customer blocks have no monthly array, so each row is name at 16, bullet at 17 to 22
            // and value at 23.
            CreateSparklines(_customerSaleListByTopRevenue, _startRow, 0, 9, 15, -1, 3, 2, -1, -1, -1, false, true, true, false, false, false);
            fpSpread.Sheets[0].Cells[9, 23, 9 + _customerSaleListByTopRevenue.Count, 23].CellType = _currencyCellType;
            _startRow = _startRow + _customerSaleListByTopRevenue.Count + 3;
            _startCol = 0;

            CreateSparklines(_customerSaleListByTopRegion, _startRow, 0, 44, 15, -1, 3, 2, -1, -1, -1, false, true, true, false, false, false);
            fpSpread.Sheets[0].Cells[44, 23, 44 + _customerSaleListByTopRegion.Count, 23].CellType = _currencyCellType;
            _startRow = _startRow + _customerSaleListByTopRegion.Count + 3;
            _startCol = 0;

            // Company share uses only column 2 as the good value. The displayed value comes from
            // the percentage column, hence the percent format on column 23.
            CreateSparklines(_companyShareList, _startRow, 0, 27, 15, -1, -1, 2, -1, -1, -1, false, false, true, false, false, false);
            fpSpread.Sheets[0].Cells[26, 23, 26 + _companyShareList.Count, 23].CellType = _percentCellType;
        }

        /// <summary>
        /// Adds one row of dashboard visuals per list item. It first writes two Max formulas at the
        /// block's first data row on the Data sheet: column 20 covers value columns and column 21
        /// covers unit columns. Every bullet in the block reads those two cells as its scale, so
        /// all rows share one maximum.
        /// </summary>
        private void CreateSparklines<T>(List<T> list, int srcRow, int srcCol, int destRow, int destCol, int targetColIndex = -1, int actualColIndex = -1, int goodColIndex = -1, int badcolIndex = -1, int targetUnitColIndex = -1, int actualUnitColIndex = -1, bool istargetShow = false, bool isActualShow = false, bool isGoodShow = false, bool isBadShow = false, bool isUnitPrinted = false, bool isArrayContains = false)
        {
            double minValue = 0;
            // The range's first and last column letters come from Extension.PositiveMin and
            // Extension.Max over the value-column indices, with 0 as minValue and -1 in the unused
            // slots.
            string maxMinRange = fpSpread.Sheets[1].Columns[Convert.ToInt32(Extension.PositiveMin(minValue, targetColIndex, badcolIndex, actualColIndex, goodColIndex, -1, -1))].Label;
            string maxColumn = fpSpread.Sheets[1].Columns[Convert.ToInt32(Extension.Max(minValue, targetColIndex, badcolIndex, actualColIndex, goodColIndex, -1, -1))].Label;
            // The formula rows are one-based, so "Max(X2:Y7)" for srcRow 2 and five items covers
            // the column-name row (text is skipped) and the five data rows.
            fpSpread.Sheets[1].Cells[srcRow, 20].Formula = "Max(" + maxMinRange + srcRow.ToString() + ":" + maxColumn + (srcRow + list.Count).ToString() + ")";

            maxMinRange = fpSpread.Sheets[1].Columns[Convert.ToInt32(Extension.PositiveMin(minValue, targetUnitColIndex, actualUnitColIndex, -1, -1, -1, -1))].Label;
            maxColumn = fpSpread.Sheets[1].Columns[Convert.ToInt32(Extension.Max(minValue, targetUnitColIndex, actualUnitColIndex, -1, -1, -1, -1))].Label;
            fpSpread.Sheets[1].Cells[srcRow, 21].Formula = "Max(" + maxMinRange + srcRow.ToString() + ":" + maxColumn + (srcRow + list.Count).ToString() + ")";
            for (int i = 0; i < list.Count; i++)
            {
                if (isArrayContains)
                {
                    // The line sparkline covers the given column and the eleven after it on the
                    // item's Data row, which are the twelve monthly values.
                    BindExcelSparklineInRow(i + srcRow, Convert.ToInt32(Extension.Max(minValue, targetColIndex, badcolIndex, actualColIndex, goodColIndex, -1, -1)) + 1, i + destRow, destCol);
                    // Row layout with month data, for destCol 2: line at 2, circle at 3, name at
                    // 4, bullet spanning 5 to 10, value spanning 11 to 12.
                    DisplayText(i + srcRow, srcCol + 1, i + destRow, destCol + 2);
                    fpSpread.Sheets[0].AddSpanCell(i + destRow, destCol + 3, 1, 6);
                    // srcRow is passed as the row holding the block's Max formulas, which the
                    // bullet reads from columns 20 and 21.
                    BindSparklineInRow(i + srcRow, srcCol - 1, i + destRow, destCol + 3, targetColIndex, actualColIndex, goodColIndex, badcolIndex, actualUnitColIndex, targetUnitColIndex, srcRow, istargetShow, isActualShow, isGoodShow, isBadShow, isUnitPrinted);
                    BindCircleSparklineInRow(i + srcRow, actualColIndex, i + destRow, destCol + 1, isUnitPrinted);
                    fpSpread.Sheets[0].AddSpanCell(i + destRow, destCol + 9, 1, 2);
                    // The value shown is the unit column when units are printed, otherwise the
                    // actual column, and the good column when there is no actual.
                    DisplayText(i + srcRow, isUnitPrinted ? actualUnitColIndex : (actualColIndex > -1 ? actualColIndex : goodColIndex), i + destRow, destCol + 9);

                }
                else
                {
                    // Row layout without month data, for destCol 15: name at 16, bullet spanning
                    // 17 to 22, value spanning 23 to 24.
                    DisplayText(i + srcRow, srcCol + 1, i + destRow, destCol + 1);
                    fpSpread.Sheets[0].AddSpanCell(i + destRow, destCol + 2, 1, 6);
                    BindSparklineInRow(i + srcRow, srcCol - 1, i + destRow, destCol + 2, targetColIndex, actualColIndex, goodColIndex, badcolIndex, actualUnitColIndex, targetUnitColIndex, srcRow, istargetShow, isActualShow, isGoodShow, isBadShow, isUnitPrinted);
                    fpSpread.Sheets[0].AddSpanCell(i + destRow, destCol + 8, 1, 2);
                    // For company share the text comes from the column after good, which is the
                    // percentage column from SetFormulaForPercent. For example, good 2 shows
                    // column 3. The index is restored right after, so the next row's bullet still
                    // reads column 2.
                    if (list[0] is CompanyShare)
                    {
                        goodColIndex = goodColIndex + 1;
                    }
                    DisplayText(i + srcRow, actualColIndex > -1 ? actualColIndex : goodColIndex, i + destRow, destCol + 8);
                    if (list[0] is CompanyShare)
                    {
                        goodColIndex = goodColIndex - 1;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a one-cell circle sparkline, in its own group on the active sheet, that reads two
        /// adjacent Data cells on one row: srcCol - 1 and srcCol. With srcCol 5 and srcRow 2 the
        /// range is "Data!E3:Data!F3" under letter labels.
        /// </summary>
        private void BindCircleSparklineInRow(int srcRow, int srcCol, int destRow, int destCol, bool isUnitPrinted)
        {
            ExcelSparklineGroup sparklineGrp = new ExcelSparklineGroup();
            ExcelSparklineSetting groupSetting = new ExcelSparklineSetting();
            ExcelSparkline srkline = new ExcelSparkline();
            // Added to ActiveSheet, which UpdateDataInSpread has already switched to the Dashboard
            // sheet.
            fpSpread.ActiveSheet.SparklineContainer.Add(sparklineGrp);
            sparklineGrp.Renderer = new CircleSparkline(Color.Red, isUnitPrinted);
            sparklineGrp.Setting = groupSetting;
            var bulletMinValueCol = fpSpread.Sheets[1].Columns[srcCol - 1].Label;
            string bulletMaxValueCol = fpSpread.Sheets[1].Columns[srcCol].Label;
            srkline.Formula = "Data!" + bulletMinValueCol + (srcRow + 1).ToString() + ":Data!" + bulletMaxValueCol + (srcRow + 1).ToString();
            srkline.Column = destCol;
            srkline.Row = destRow;
            sparklineGrp.Add(srkline);
        }

        /// <summary>
        /// Adds a one-cell line sparkline, in its own group, over twelve consecutive Data cells
        /// starting at srcCol on srcRow's one-based row.
        /// </summary>
        private void BindExcelSparklineInRow(int srcRow, int srcCol, int destRow, int destCol)
        {
            ExcelSparklineGroup sparklineGrp = new ExcelSparklineGroup();
            ExcelSparklineSetting groupSetting = new ExcelSparklineSetting();
            ExcelSparkline srkline = new ExcelSparkline();
            fpSpread.ActiveSheet.SparklineContainer.Add(sparklineGrp);
            sparklineGrp.Renderer = new FarPoint.Win.Spread.LineSparklineRenderer();
            sparklineGrp.Setting = groupSetting;
            var bulletMinValueCol = fpSpread.Sheets[1].Columns[srcCol].Label;
            string bulletMaxValueCol = fpSpread.Sheets[1].Columns[srcCol + 11].Label;
            srkline.Formula = "Data!" + bulletMinValueCol + (srcRow + 1).ToString() + ":Data!" + bulletMaxValueCol + (srcRow + 1).ToString();
            groupSetting.ShowNegative = true;
            srkline.Column = destCol;
            srkline.Row = destRow;
            sparklineGrp.Add(srkline);
        }

        /// <summary>
        /// Creates one bullet sparkline on the Dashboard sheet from single cells of the Data sheet
        /// on srcRow, and adds it to the shared _bullGroup. Indices of -1 fall back to column 0 so
        /// every range is valid; the show flags decide what is drawn.
        /// </summary>
        private void BindSparklineInRow(int srcRow, int srcCol, int destRow, int destCol, int targetColIndex = -1, int actualColIndex = -1, int goodColIndex = -1, int badcolIndex = -1, int actualUnitColIndex = -1, int targetUnitColIndex = -1, int maxUnitRevenueRowIndex = -1, bool istargetShow = false, bool isActualShow = false, bool isGoodShow = false, bool isBadShow = false, bool isUnitPrinted = false)
        {
            BulletChartSparklineSetting setting = new BulletChartSparklineSetting(Color.Gray);
            BulletChartSparklineGroup bulletGroup = new BulletChartSparklineGroup();
            bulletGroup.Setting = setting;

            SheetCellRange actualValue = new SheetCellRange(fpSpread.Sheets[1], srcRow, actualColIndex > -1 ? actualColIndex : 0, 1, 1);
            SheetCellRange goodValue = new SheetCellRange(fpSpread.Sheets[1], srcRow, goodColIndex > -1 ? goodColIndex : 0, 1, 1);
            SheetCellRange badValue = new SheetCellRange(fpSpread.Sheets[1], srcRow, badcolIndex > -1 ? badcolIndex : 0, 1, 1);
            SheetCellRange targetValue = new SheetCellRange(fpSpread.Sheets[1], srcRow, targetColIndex > -1 ? targetColIndex : 0, 1, 1);
            SheetCellRange actualUnit = new SheetCellRange(fpSpread.Sheets[1], srcRow, actualUnitColIndex > -1 ? actualUnitColIndex : 0, 1, 1);
            SheetCellRange targetUnit = new SheetCellRange(fpSpread.Sheets[1], srcRow, targetUnitColIndex > -1 ? targetUnitColIndex : 0, 1, 1);
            // Both maxima are read from the block's first data row at columns 21 (units) and 20
            // (values), where CreateSparklines wrote the Max formulas.
            SheetCellRange maxUnitRevenue = new SheetCellRange(fpSpread.Sheets[1], maxUnitRevenueRowIndex > -1 ? maxUnitRevenueRowIndex : 0, 21, 1, 1);
            SheetCellRange maxRevenue = new SheetCellRange(fpSpread.Sheets[1], maxUnitRevenueRowIndex > -1 ? maxUnitRevenueRowIndex : 0, 20, 1, 1);
            BulletChartSparkline sparkline = new BulletChartSparkline(fpSpread.Sheets[0], destRow, destCol, actualValue, targetValue, goodValue, badValue, actualUnit, targetUnit, maxUnitRevenue, maxRevenue, istargetShow, isActualShow, isGoodShow, isBadShow, isUnitPrinted);
            // Only the first bullet creates and attaches the group, using that call's gray
            // setting; every later bullet joins it.
            if (_bullGroup == null)
            {
                _bullGroup = new BulletChartSparklineGroup();
                _bullGroup.Setting = setting;
                _bullGroup.Add(sparkline);
                fpSpread.ActiveSheet.SparklineContainer.Add(_bullGroup);
            }
            else
            {
                _bullGroup.Add(sparkline);
            }
        }

        /// <summary>
        /// Makes a dashboard cell mirror a Data cell through a formula, showing "Our Company" when
        /// the value equals a fixed company name. Row numbers are converted to one-based, so srcRow
        /// 2 refers to row 3 of the given column.
        /// </summary>
        private void DisplayText(int srcRow, int srcCol, int destRow, int destCol)
        {
            var str = fpSpread.Sheets[1].Columns[srcCol].Label;
            fpSpread.Sheets[0].Cells[destRow, destCol].Formula = "IF(Data!" + str + (srcRow + 1).ToString() + " = \"GrapeCity\",\"Our Company\",Data!" + str + (srcRow + 1).ToString() + ")";
        }
        #endregion
        #endregion

        #region Border and Header
        /// <summary>
        /// Draws the outline of each dashboard panel: two panels in the top row, two in the middle
        /// and one full-width panel at the bottom. Each panel's height grows with its list. For
        /// example, five product targets give rows 4 to 15 for the top panels.
        /// </summary>
        private void BuildBorderOfChart()
        {
            SetBorder(4, 1, 10 + _productTargetList.Count, 13);
            SetBorder(4, 15, 10 + _productTargetList.Count, 25);

            SetBorder(22, 1, 27 + _productSaleList.Count, 13);
            SetBorder(22, 15, 27 + _productSaleList.Count, 25);

            SetBorder(39, 1, 45 + _customerSaleListByTopRegion.Count, 25);
        }

        /// <summary>
        /// Draws a panel frame: white inner borders, a Gainsboro outline and a gray rule under the
        /// column-title row at startRow + 3. Row heights are compacted for the header rows.
        /// </summary>
        private void SetBorder(int startRow, int startCol, int endRow, int endCol)
        {
            // Grid lines are turned off on the active sheet so only these borders show; repeating
            // this for each panel has no further effect.
            fpSpread.ActiveSheet.HorizontalGridLine = new GridLine(GridLineType.None);
            fpSpread.ActiveSheet.VerticalGridLine = new GridLine(GridLineType.None);

            fpSpread.ActiveSheet.Cells[startRow, startCol, endRow, endCol].Border = new LineBorder(Color.White, 2, true, true, true, true);

            // Each Border assignment replaces the previous one on the cells it covers. The edge
            // calls therefore leave corner cells with one side, and the corner calls below restore
            // two sides there.
            fpSpread.ActiveSheet.Cells[startRow, startCol, endRow, startCol].Border = new LineBorder(Color.Gainsboro, 1, true, false, false, false);
            fpSpread.ActiveSheet.Cells[startRow, startCol, startRow, endCol].Border = new LineBorder(Color.Gainsboro, 1, false, true, false, false);
            fpSpread.ActiveSheet.Cells[startRow, endCol, endRow, endCol].Border = new LineBorder(Color.Gainsboro, 1, false, false, true, false);
            fpSpread.ActiveSheet.Cells[endRow, startCol, endRow, endCol].Border = new LineBorder(Color.Gainsboro, 1, false, false, false, true);

            fpSpread.ActiveSheet.Cells[startRow, startCol, startRow, startCol].Border = new LineBorder(Color.Gainsboro, 1, true, true, false, false);
            fpSpread.ActiveSheet.Cells[startRow, endCol, startRow, endCol].Border = new LineBorder(Color.Gainsboro, 1, false, true, true, false);
            fpSpread.ActiveSheet.Cells[endRow, endCol, endRow, endCol].Border = new LineBorder(Color.Gainsboro, 1, false, false, true, true);
            fpSpread.ActiveSheet.Cells[endRow, startCol, endRow, startCol].Border = new LineBorder(Color.Gainsboro, 1, true, false, false, true);
            fpSpread.ActiveSheet.Cells[startRow + 3, startCol + 1, startRow + 3, endCol - 1].Border = new LineBorder(Color.Gray, 1, false, false, false, true);

            // Rows startRow to startRow + 2 carry the three-row title and legend, startRow + 3 the
            // column titles and startRow + 4 a gap, so data starts at startRow + 5 (9, 27 or 44).
            fpSpread.ActiveSheet.Rows[startRow + 4].Height = 10;
            fpSpread.ActiveSheet.Rows[startRow].Height = 10;
            fpSpread.ActiveSheet.Rows[startRow + 1].Height = 10;
            fpSpread.ActiveSheet.Rows[startRow + 2].Height = 10;
        }

        /// <summary>
        /// Writes each panel's title, colored legend and column titles. Legend colors are gray
        /// shifted by Darker: with gray at 128, delta 100 gives 28, -50 gives 178, and -100 gives
        /// 228.
        /// </summary>
        private void SetHeardersInChart()
        {
            Color per0 = Darker(Color.Gray, 0);
            Color per100 = Darker(Color.Gray, 100);
            Color per_50 = Darker(Color.Gray, -50);
            Color per_100 = Darker(Color.Gray, -100);
            Color per_60 = Darker(Color.Gray, -50);
            Color goldenBrown = Color.FromArgb(176, 152, 116);

            //sales by product 
            SetChartMainHeader(4, 2, 5, 7, 9, 11, -1, "Key Metrics", _headerFont, _columnHeaderFont, per0, per100, per_50, per_100, per_60, goldenBrown);
            // Column titles go three rows below the panel title, on the row SetBorder underlines.
            SetChartHeader(7, 2, "Month Wise Trends,Product,Actual vs Target,Actual($)", _columnHeaderFont, goldenBrown);

            //Top Customers
            SetChartMainHeader(4, 16, 21, 23, -1, -1, -1, "Top Customers", _headerFont, _columnHeaderFont, per0, per_100, per_50, per_100, per_60, goldenBrown);
            SetChartHeader(7, 16, "Customer,Actual vs Target,Actual($)", _columnHeaderFont, goldenBrown);

            //Sales Trends by Month
            SetChartMainHeader(22, 2, 7, 11, -1, -1, 9, "Product Sales", _headerFont, _columnHeaderFont, per0, per100, per_50, per_100, per_60, goldenBrown);
            SetChartHeader(25, 2, "Month Wise Trends,Product,Revenue & Units vs Target,Unit", _columnHeaderFont, goldenBrown);

            //Company share in market
            SetChartMainHeader(22, 16, -1, -1, -1, -1, -1, "Product Sales", _headerFont, _columnHeaderFont, per0, per100, per_50, per_100, per_60, goldenBrown);
            SetChartHeader(25, 16, "Company,% of Total Market,%", _columnHeaderFont, goldenBrown);

            //Sales by Region
            SetChartMainHeader(39, 2, 9, 11, -1, -1, -1, "Revenue by Region", _headerFont, _columnHeaderFont, per0, per100, per_50, per_100, per_60, goldenBrown);
            SetChartHeader(42, 2, "Month Wise Trends,Region,Actual vs Target,Actual($)", _columnHeaderFont, goldenBrown);

            //Top Customer by Region
            SetChartMainHeader(39, 16, 21, 23, -1, -1, -1, "Top Customer by Region", _headerFont, _columnHeaderFont, per0, per_100, per_50, per_100, per_60, goldenBrown);
            SetChartHeader(42, 16, "Customer,Actual vs Target,Actual($)", _columnHeaderFont, goldenBrown);
        }

        /// <summary>
        /// Writes comma-separated column titles along one row, moving two columns per title. The
        /// bullet title (third of four or more, or second of exactly three) moves one column left,
        /// spans six columns and is centered. For "Month Wise Trends,Product,Actual vs
        /// Target,Actual($)" at column 2 this gives 2, 4, 5 to 10 and 11, matching
        /// CreateSparklines' layout.
        /// </summary>
        private void SetChartHeader(int startRow, int StartCol, string headerStr, Font headerFont, Color foreColor)
        {
            string[] colName = headerStr.Split(',');
            var alignment = CellHorizontalAlignment.Left;
            foreach (var item in colName)
            {
                // The bullet title is matched by its text, so another title with the same text
                // would also be treated as the bullet title.
                if ((colName.Count() > 3 && colName[2] == item) || (colName.Count() == 3 && colName[1] == item))
                {
                    // The alignment is kept for later titles too, so every title after the bullet
                    // title is centered.
                    alignment = CellHorizontalAlignment.Center;
                    fpSpread.Sheets[0].Cells[startRow, StartCol - 1].Text = item;
                    fpSpread.Sheets[0].Cells[startRow, StartCol - 1].HorizontalAlignment = alignment;
                    fpSpread.Sheets[0].Cells[startRow, StartCol - 1].Font = headerFont;
                    fpSpread.Sheets[0].Cells[startRow, StartCol - 1].ForeColor = foreColor;
                    fpSpread.Sheets[0].AddSpanCell(startRow, StartCol - 1, 1, 6);
                    StartCol += 6;
                }
                else
                {
                    fpSpread.Sheets[0].Cells[startRow, StartCol].Text = item;
                    fpSpread.Sheets[0].Cells[startRow, StartCol].HorizontalAlignment = alignment;
                    fpSpread.Sheets[0].Cells[startRow, StartCol].Font = headerFont;
                    fpSpread.Sheets[0].Cells[startRow, StartCol].ForeColor = foreColor;
                    StartCol += 2;
                }
            }

        }

        /// <summary>
        /// Writes a panel title spanning three rows and three columns, then a legend entry for each
        /// index that is not -1. Each entry is a colored swatch on the row below and a label in the
        /// next column spanning three rows. For Key Metrics that is swatches at 5, 7, 9 and 11 with
        /// labels at 6, 8, 10 and 12.
        /// </summary>
        private void SetChartMainHeader(int startRow, int StartCol, int actualColIndex, int targetColIndex, int badColIndex, int goodColIndex, int actualUnitColIndex, string HeaderText, Font headerFont, Font subHeaderFont, Color actualColor, Color targetColor, Color badColor, Color goodColor, Color actualUnitColor, Color foreColor)
        {
            fpSpread.Sheets[0].Cells[startRow, StartCol].Text = HeaderText;
            fpSpread.Sheets[0].Cells[startRow, StartCol].ForeColor = foreColor;
            fpSpread.Sheets[0].Cells[startRow, StartCol].Font = headerFont;
            fpSpread.Sheets[0].AddSpanCell(startRow, StartCol, 3, 3);
            fpSpread.Sheets[0].Rows[startRow].Font = subHeaderFont;
            fpSpread.Sheets[0].Rows[startRow].HorizontalAlignment = CellHorizontalAlignment.Left;
            fpSpread.Sheets[0].Rows[startRow].CellPadding.Top = 2;
            if (actualColIndex > -1)
            {
                fpSpread.Sheets[0].Cells[startRow + 1, actualColIndex].BackColor = actualColor;
                fpSpread.Sheets[0].Cells[startRow, actualColIndex + 1].Text = "Actual";
                fpSpread.Sheets[0].AddSpanCell(startRow, actualColIndex + 1, 3, 1);
            }
            if (targetColIndex > -1)
            {
                fpSpread.Sheets[0].Cells[startRow + 1, targetColIndex].BackColor = targetColor;
                fpSpread.Sheets[0].Cells[startRow, targetColIndex + 1].Text = "Target";
                fpSpread.Sheets[0].AddSpanCell(startRow, targetColIndex + 1, 3, 1);
            }
            if (badColIndex > -1)
            {
                fpSpread.Sheets[0].Cells[startRow + 1, badColIndex].BackColor = badColor;
                fpSpread.Sheets[0].Cells[startRow, badColIndex + 1].Text = "Bad";
                fpSpread.Sheets[0].AddSpanCell(startRow, badColIndex + 1, 3, 1);
            }
            if (goodColIndex > -1)
            {
                fpSpread.Sheets[0].Cells[startRow + 1, goodColIndex].BackColor = goodColor;
                fpSpread.Sheets[0].Cells[startRow, goodColIndex + 1].Text = "Good";
                fpSpread.Sheets[0].AddSpanCell(startRow, goodColIndex + 1, 3, 1);
            }
            if (actualUnitColIndex > -1)
            {
                fpSpread.Sheets[0].Cells[startRow + 1, actualUnitColIndex].BackColor = actualUnitColor;
                fpSpread.Sheets[0].Cells[startRow, actualUnitColIndex + 1].Text = "Units";
                fpSpread.Sheets[0].AddSpanCell(startRow, actualUnitColIndex + 1, 3, 1);
            }

        }

        /// <summary>
        /// Subtracts delta from each RGB channel and clamps the result to 0 to 255. A negative
        /// delta lightens the color, and alpha is not carried over, so the result is opaque.
        /// </summary>
        private Color Darker(Color color, int delta)
        {
            var r = color.R - delta;
            var g = color.G - delta;
            var b = color.B - delta;

            if (r > 255)
                r = 255;
            if (r < 0)
                r = 0;
            if (g > 255)
                g = 255;
            if (g < 0)
                g = 0;
            if (b > 255)
                b = 255;
            if (b < 0)
                b = 0;

            return Color.FromArgb(r, g, b);
        }

        #endregion

        #region designer
        /// <summary>
        /// Disposes the designer container along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the Spread control with two sheets in a fixed order: index 0 "Dashboard" and
        /// index 1 "Data". Formulas use "Data!" and the binding uses SheetName "Data", so renaming
        /// or reordering the sheets breaks them. Both sheets end in A1 reference style, which the
        /// letter-based formulas need.
        /// </summary>
        private void InitializeComponent()
        {
            FlatScrollBarRenderer flatScrollBarRenderer1 = new FlatScrollBarRenderer();
            FlatScrollBarRenderer flatScrollBarRenderer2 = new FlatScrollBarRenderer();
            this.fpSpread = new FpSpread(LegacyBehaviors.None);
            this.fpSpread_Sheet1 = new SheetView();
            this.fpSpread_Sheet2 = new SheetView();
            this.pnlMain.SuspendLayout();
            ((ISupportInitialize)(this.fpSpread)).BeginInit();
            ((ISupportInitialize)(this.fpSpread_Sheet1)).BeginInit();
            ((ISupportInitialize)(this.fpSpread_Sheet2)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.fpSpread);
            this.pnlMain.Size = new Size(547, 574);
            // 
            // pnlControls
            // 
            this.pnlControls.Size = new Size(181, 574);
            // 
            // fpSpread
            // 
            this.fpSpread.AccessibleDescription = "fpSpread, Data, Row 0, Column 0";
            this.fpSpread.Dock = DockStyle.Fill;
            this.fpSpread.HorizontalScrollBar.Buttons = new FpScrollBarButtonCollection("BackwardLineButton,ThumbTrack,ForwardLineButton");
            this.fpSpread.HorizontalScrollBar.Name = "";
            flatScrollBarRenderer1.ArrowColor = Color.FromArgb(121, 121, 121);
            flatScrollBarRenderer1.BackColor = Color.FromArgb(255, 255, 255);
            flatScrollBarRenderer1.BorderActiveColor = Color.FromArgb(171, 171, 171);
            flatScrollBarRenderer1.TrackBarBackColor = Color.FromArgb(219, 219, 219);
            this.fpSpread.HorizontalScrollBar.Renderer = flatScrollBarRenderer1;
            this.fpSpread.Location = new Point(0, 0);
            this.fpSpread.Name = "fpSpread";
            this.fpSpread.Sheets.AddRange(new SheetView[] {
            this.fpSpread_Sheet1,
            this.fpSpread_Sheet2});
            this.fpSpread.Size = new Size(547, 574);
            this.fpSpread.TabIndex = 0;
            this.fpSpread.VerticalScrollBar.Buttons = new FpScrollBarButtonCollection("BackwardLineButton,ThumbTrack,ForwardLineButton");
            this.fpSpread.VerticalScrollBar.Name = "";
            flatScrollBarRenderer2.ArrowColor = Color.FromArgb(121, 121, 121);
            flatScrollBarRenderer2.BackColor = Color.FromArgb(255, 255, 255);
            flatScrollBarRenderer2.BorderActiveColor = Color.FromArgb(171, 171, 171);
            flatScrollBarRenderer2.TrackBarBackColor = Color.FromArgb(219, 219, 219);
            this.fpSpread.VerticalScrollBar.Renderer = flatScrollBarRenderer2;
            this.fpSpread.ActiveSheetIndex = 1;
            // 
            // fpSpread_Sheet1
            // 
            this.fpSpread_Sheet1.Reset();
            this.fpSpread_Sheet1.SheetName = "Dashboard";
            this.fpSpread_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpSpread_Sheet1.ColumnFooter.DefaultStyle.BackColor = Color.Empty;
            this.fpSpread_Sheet1.ColumnFooter.DefaultStyle.ForeColor = Color.Empty;
            this.fpSpread_Sheet1.ColumnFooterSheetCornerStyle.BackColor = Color.Empty;
            this.fpSpread_Sheet1.ColumnFooterSheetCornerStyle.ForeColor = Color.Empty;
            this.fpSpread_Sheet1.ColumnHeader.DefaultStyle.BackColor = Color.Empty;
            this.fpSpread_Sheet1.ColumnHeader.DefaultStyle.ForeColor = Color.Empty;
            this.fpSpread_Sheet1.RowHeader.DefaultStyle.BackColor = Color.Empty;
            this.fpSpread_Sheet1.RowHeader.DefaultStyle.ForeColor = Color.Empty;
            this.fpSpread_Sheet1.SheetCornerStyle.BackColor = Color.Empty;
            this.fpSpread_Sheet1.SheetCornerStyle.ForeColor = Color.Empty;
            this.fpSpread_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // fpSpread_Sheet2
            // 
            this.fpSpread_Sheet2.Reset();
            this.fpSpread_Sheet2.SheetName = "Data";
            this.fpSpread_Sheet2.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpSpread_Sheet2.ColumnFooter.DefaultStyle.BackColor = Color.Empty;
            this.fpSpread_Sheet2.ColumnFooter.DefaultStyle.ForeColor = Color.Empty;
            this.fpSpread_Sheet2.ColumnFooterSheetCornerStyle.BackColor = Color.Empty;
            this.fpSpread_Sheet2.ColumnFooterSheetCornerStyle.ForeColor = Color.Empty;
            this.fpSpread_Sheet2.ColumnHeader.DefaultStyle.BackColor = Color.Empty;
            this.fpSpread_Sheet2.ColumnHeader.DefaultStyle.ForeColor = Color.Empty;
            this.fpSpread_Sheet2.RowHeader.DefaultStyle.BackColor = Color.Empty;
            this.fpSpread_Sheet2.RowHeader.DefaultStyle.ForeColor = Color.Empty;
            this.fpSpread_Sheet2.SheetCornerStyle.BackColor = Color.Empty;
            this.fpSpread_Sheet2.SheetCornerStyle.ForeColor = Color.Empty;
            this.fpSpread_Sheet2.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // Dashboard
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "DashBoard";
            this.Size = new Size(729, 574);
            this.pnlMain.ResumeLayout(false);
            ((ISupportInitialize)(this.fpSpread)).EndInit();
            ((ISupportInitialize)(this.fpSpread_Sheet1)).EndInit();
            ((ISupportInitialize)(this.fpSpread_Sheet2)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
