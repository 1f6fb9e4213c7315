/*
 * Builds a sales dashboard in a two-sheet Spread control. Sheet 1, named Data in formulas, holds
 * per-year tables, and sheet 0 shows sparklines and text formulas that read those Data cells by
 * address. The constructor loads the models, cell types and fonts. The Load handler then formats
 * the sheets, fills the data for the selected year and builds sparklines, borders and headers, in
 * that order. Choosing a year in the combo cell at row 1, column 24 runs UpdateDataInSpread again.
 * _startRow and _startCol are cursors shared by UpdateDataInSpread and BuildSparklines, which must
 * walk the lists in the same order with the same spacing so that source rows line up.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win;
using Spread.Common.Features.Sample;
using Spread.Common.DataStore;
using Spread.Common.DataStore.Models;
using GrapeCity.DashBoard.Sparklines;
using GrapeCity.DashBoard.OperationalModel;
using System.Reflection;
using FarPoint.Win.Spread.Data;
using FarPoint.Win.Spread.Chart;
using System.Linq.Expressions;

namespace GrapeCity.DashBoard
{
    public partial class DashBoard : BaseSampleControl
    {
        #region BaseOperationalModel Variable

        /// <summary>
        /// Model objects that hold all loaded records. Each one is asked for a per-year list
        /// whenever the selected year changes.
        /// </summary>
        private ProductSale _productSale;
        private ProductTarget _productTarget;
        private RegionalSale _regionalSale;
        private CustomerSale _customerSale;
        private CompanyShare _companyShare;
        /// <summary>
        /// Per-year lists, replaced on every UpdateDataInSpread. BuildSparklines,
        /// BuildBorderOfChart and the row count set in DashBoard_Load read their counts, so those
        /// must run after a fill.
        /// </summary>
        private List<ProductSale> _productSaleList;
        private List<ProductTarget> _productTargetList;
        private List<RegionalSale> _regionalSaleList;
        private List<CustomerSale> _customerSaleListByTopRevenue;
        private List<CustomerSale> _customerSaleListByTopRegion;
        private List<CompanyShare> _companyShareList;

        #endregion

        #region Custom Variable

        /// <summary>
        /// One group shared by every bullet sparkline. It is created and added to the sheet's
        /// container on the first BindSparklineInRow call, and later calls only add sparklines to
        /// it.
        /// </summary>
        private BulletChartSparklineGroup _bullGroup;
        private CurrencyCellType _currencyCellType;
        private PercentCellType _percentCellType;
        /// <summary>
        /// Year strings offered in the combo. They are filled by SetCellType and used by
        /// FpSpread_ComboSelChange to accept a selection.
        /// </summary>
        private List<string> _year = null;

        /// <summary>
        /// Selected year as text. SetCellType sets it to _year[0] before the first
        /// UpdateDataInSpread, which converts it with Convert.ToInt32.
        /// </summary>
        private string _selectedYr = "";
        /// <summary>
        /// One row of twelve month names. It is a two-dimensional array because SetArray writes it
        /// as a single sheet row.
        /// </summary>
        private string[,] _monthHeadres;
        private Font _headerFont;
        private Font _columnHeaderFont;
        /// <summary>
        /// Row cursor for the data sheet. It starts at 2 because each block's title sits at
        /// startRow-2 and its column header row at startRow-1.
        /// </summary>
        private int _startRow = 2, _startCol;

        #endregion

        public DashBoard()
        {
            InitializeComponent();
            // Models, cell types and fonts must exist before Load runs, because the Load steps
            // read them.
            ObjectCreationAndLoad();
            fpSpread.ComboSelChange += new EditorNotifyEventHandler(FpSpread_ComboSelChange);
            this.Load += new EventHandler(DashBoard_Load);
        }

        /// <summary>
        /// Reloads the data sheet when a different year is picked in the combo cell.
        /// </summary>
        private void FpSpread_ComboSelChange(object sender, EditorNotifyEventArgs e)
        {
            string selectedYear = (e.EditingControl as FpCombo).SelectedItem.ToString();
            if(_selectedYr.Equals(selectedYear))
            {
                return;
            }
            // IndexOf gives -1 for a value not in _year, and the previous year is then kept.
            _selectedYr = (_year.IndexOf(selectedYear) >= 0) ? _year[_year.IndexOf(selectedYear)] : _selectedYr;
            // Writes the chosen year back into the combo cell at row 1, column 24 as plain text.
            fpSpread.Sheets[0].Cells[1, 24].Text = (_selectedYr).ToString();
            // Layout is suspended while every data block is rewritten, so the control lays out
            // once instead of after each cell change.
            fpSpread.SuspendLayout();
            UpdateDataInSpread();
            fpSpread.ResumeLayout();
        }

        #region Event For Load

        /// <summary>
        /// The order here matters. SetCellType sets _year and _selectedYr before UpdateDataInSpread
        /// uses them. UpdateDataInSpread fills the lists whose counts BuildSparklines and
        /// BuildBorderOfChart use. SetColWidthRowHeight runs before BuildBorderOfChart, so
        /// SetBorder's 10-pixel rows override the default heights.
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
            BuildSparklines();
            BuildBorderOfChart();
            SetHeardersInChart();
            // The last dashboard box ends at row 45 + count (see BuildBorderOfChart), so this
            // makes that row the last one. With 5 customers the sheet gets 51 rows.
            fpSpread.Sheets[0].RowCount = 46 + _customerSaleListByTopRegion.Count;
            // 27 columns matches the widths given to columns 0 to 26 in SetColWidthRowHeight.
            fpSpread.Sheets[0].ColumnCount = 27;
        }

        #endregion

        #region Other Helper Methods

        #region Model Object Creations And List Loading

        /// <summary>
        /// Loads one DashBoardItems snapshot through DataService and wraps its collections in the
        /// model objects. It also builds the shared cell types, fonts and month names.
        /// </summary>
        private void ObjectCreationAndLoad()
        {
            DataService service = new DataService();

            DashBoardItems models = service.DashBoardDataSource.LoadDashBoardItems();
            _productSale = new ProductSale(models.Invoices, models.Sales, models.Products);
            // _productSaleList has not been assigned yet at this point. UpdateDataInSpread hands
            // ProductTarget the per-year list through UpdateProductSaleList before asking it for
            // targets.
            _productTarget = new ProductTarget(_productSaleList, models.TargetMasters);
            _regionalSale = new RegionalSale(models.Regions, models.Customers, models.Invoices);
            _customerSale = new CustomerSale(models.Customers, models.CustomerTargets, models.Invoices);
            _companyShare = new CompanyShare(models.Companies, models.MarketSales);

            // One currency type is shared by every money range on both sheets. It allows no value
            // below 0 and shows two decimals, a thousands separator and a leading "$", so 1234.5
            // shows as $1,234.50.
            _currencyCellType = new CurrencyCellType();
            _currencyCellType.MinimumValue = 0;
            _currencyCellType.CurrencySymbol = "$";
            _currencyCellType.ShowSeparator = true;
            _currencyCellType.DecimalPlaces = 2;
            _currencyCellType.PositiveFormat = CurrencyPositiveFormat.Symbol;

            // Shared by the company share percentage column on both sheets, with a minimum of 0.
            _percentCellType = new PercentCellType();
            _percentCellType.MinimumValue = 0;
            _percentCellType.ShowSeparator = true;
            _percentCellType.PercentSign = "%";

            // 13-point bold is used for block and chart titles, and 9-point bold for column
            // headers and legend text.
            _headerFont = new System.Drawing.Font("MS Sans Serif", 13F, System.Drawing.FontStyle.Bold);
            _columnHeaderFont = new System.Drawing.Font("MS Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            _monthHeadres = new string[,] {
                    { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" }
                };
        }

        #endregion

        #region Set Visibility of row and column

        /// <summary>
        /// Hides the row and column headers so both sheets read as reports. Column labels are still
        /// read as A1 letters when building formulas.
        /// </summary>
        private void SetColumnsRowsVisibility()
        {
            fpSpread.Sheets[0].ColumnHeader.Visible = false;
            fpSpread.Sheets[0].RowHeader.Visible = false;
            fpSpread.Sheets[1].ColumnHeader.Visible = false;
            fpSpread.Sheets[1].RowHeader.Visible = false;
        }

        #endregion

        #region Update DataList and Spread(called each time when year change)

        /// <summary>
        /// Rebuilds every per-year list and writes the lists as stacked blocks on the Data sheet.
        /// Each block takes a title row, a header row and its data rows, and the next block starts
        /// count + 3 rows lower. For example, 4 key metrics fill rows 2 to 5, so the next block's
        /// data starts at row 9 with its title at 7 and its header at 8. BuildSparklines repeats
        /// this arithmetic to find the same rows.
        /// </summary>
        private void UpdateDataInSpread()
        {
            _startCol = 0;
            _startRow = 2;
            var selectedyear = Convert.ToInt32(_selectedYr);
            _productSaleList = _productSale.GetListbyYear(selectedyear);
            // ProductTarget needs the year's product sales before it can build its target list.
            _productTarget.UpdateProductSaleList(_productSaleList);
            _productTargetList = _productTarget.GetListByYear(selectedyear);
            _regionalSaleList = _regionalSale.GetListByYear(selectedyear);
            _customerSaleListByTopRevenue = _customerSale.GetListbyRevenue(selectedyear);
            _customerSaleListByTopRegion = _customerSale.GetListbyRegionRevenue(selectedyear);
            
            _companyShareList = _companyShare.GetListByYear(selectedyear);

            // Sheet 0 is made active because the sparkline and border code later works through
            // ActiveSheet.
            fpSpread.ActiveSheet = fpSpread.Sheets[0];
            // The blocks of the year shown before are cleared first, so a year with fewer rows
            // keeps none of them. Columns 20 and 21 keep the maxima that CreateSparklines wrote.
            fpSpread.Sheets[1].ClearRange(0, 0, fpSpread.Sheets[1].RowCount, 20, true);
            // Passes true so that the twelve monthly values are written after the six fields.
            BindDataToSpread(_productTargetList, ref _startRow, ref _startCol, 6, "Key Matrics", _headerFont, _columnHeaderFont, true);
            _startRow += _productTargetList.Count + 3;
            _startCol = 0;
            BindDataToSpread(_productSaleList, ref _startRow, ref _startCol, 6, "Product Sales", _headerFont, _columnHeaderFont, true);
            _startRow += _productSaleList.Count + 3;

            _startCol = 0;
            BindDataToSpread(_regionalSaleList, ref _startRow, ref _startCol, 4, "Region Revenue", _headerFont, _columnHeaderFont, true);
            _startRow += _regionalSaleList.Count + 3;

            _startCol = 0;
            BindDataToSpread(_customerSaleListByTopRevenue, ref _startRow, ref _startCol, 4, "Top Customer by Revenue", _headerFont, _columnHeaderFont);
            _startRow += _customerSaleListByTopRevenue.Count + 3;

            _startCol = 0;
            BindDataToSpread(_customerSaleListByTopRegion, ref _startRow, ref _startCol, 4, "Top Customer by Region", _headerFont, _columnHeaderFont);
            _startRow += _customerSaleListByTopRegion.Count + 3;

            _startCol = 0;
            // BindDataToSpread advances _startCol by 3 through ref. _startRow is not advanced
            // after this block, so it still points at the first company row.
            BindDataToSpread(_companyShareList, ref _startRow, ref _startCol, 3, "Company Share in Market", _headerFont, _columnHeaderFont);

            // Fills column 3 with each company's share of the column 2 total.
            SetFormulaForPercent(_startRow, 2, _companyShareList.Count + _startRow, 3);
        }

        #endregion

        #region Set Begining data and format value when year changes

        /// <summary>
        /// Writes one titled block to the Data sheet at startRow and startCol. It then advances
        /// startCol past the block's columns through ref, while startRow is left for the caller to
        /// advance. Header names come from T's public properties in reflection order, capped at
        /// colCount. When isAddedArray is true, each item's TwelveMonthsActual is written after the
        /// fields through dynamic, so T must have that property at run time or the binder throws.
        /// </summary>
        private void BindDataToSpread<T>(List<T> list, ref int startRow, ref int startCol, int colCount, string dataHeader, Font headerFont, Font colHeaderFont, bool isAddedArray = false)
        {
            int startArrayRow = startRow;
            int startArrayCol = startCol;

            fpSpread.Sheets[1].Cells[startRow - 2, 0].Text = dataHeader;
            // The title spans 30 columns so its blue band covers the whole visible width.
            fpSpread.Sheets[1].AddSpanCell(startRow - 2, 0, 1, 30);
            fpSpread.Sheets[1].Rows[startRow - 2].Font = headerFont;
            fpSpread.Sheets[1].Rows[startRow - 2].BackColor =Color.FromArgb(30, 122, 197);
            fpSpread.Sheets[1].Rows[startRow - 2].ForeColor = Color.White;
            fpSpread.Sheets[1].Rows[startRow - 2].Height = 30;

            fpSpread.Sheets[1].Rows[startRow - 1].BackColor =Color.Gray;
            fpSpread.Sheets[1].Rows[startRow - 1].ForeColor = Color.White;
            fpSpread.Sheets[1].Rows[startRow - 1].Font = colHeaderFont;

            if (list.Count > 0)
            {
                using (SpreadDataBindingAdapter adapter = new SpreadDataBindingAdapter())
                {
                    foreach (PropertyInfo property in typeof(T).GetProperties())
                    {
                        string headerName = property.Name;
                        // Only the first colCount property names become headers. Extra properties
                        // get no header and are not mapped by MapperInfo either.
                        if (colCount > startArrayCol) { 
                            fpSpread.Sheets[1].Cells[startRow - 1, startArrayCol].Text = headerName;
                        startArrayCol += 1;
                       }
                    }

                    adapter.DataSource = list;
                    adapter.Spread = fpSpread;
                    // The adapter finds the sheet by the name "Data", which is the same sheet this
                    // method writes as Sheets[1].
                    adapter.SheetName = "Data";
                    // Maps list.Count rows by colCount columns, starting at the block's top-left
                    // data cell.
                    adapter.MapperInfo = new MapperInfo(startRow, startCol, list.Count, colCount);
                    adapter.FillSpreadDataByDataSource();
                    // Runs before startCol advances. It formats columns startCol+2 to
                    // startCol+colCount-1 as currency, which is columns 2 to 5 when colCount is 6.
                    // Rows run from startRow to startRow + list.Count.
                    fpSpread.Sheets[1].Cells[startRow, startCol + 2, startRow + list.Count, startCol - 1 + colCount].CellType = _currencyCellType;
                    startCol = startCol + colCount;
        
                    if (isAddedArray)
                    {
                        // Month names go into the header row, starting at the first column after
                        // the fields. With colCount 6 they fill columns 6 to 17.
                        fpSpread.Sheets[1].SetArray(startArrayRow - 1, startCol, this._monthHeadres);
                        foreach (T values in list)
                        {
                            // Writes one row of monthly actuals per item, moving startArrayRow
                            // down one row each time.
                            fpSpread.Sheets[1].SetArray(startArrayRow, startCol, ((dynamic)values).TwelveMonthsActual);
                            startArrayRow++;
                        }
                        fpSpread.Sheets[1].Cells[startRow, startCol, startArrayRow, startCol + 12].CellType = _currencyCellType;

                    }
                }
            }
            else
            {
                // With an empty list, the whole dashboard becomes one spanned cell with a message.
                // The same message is shown on the Data sheet from row 3.
                fpSpread.Sheets[0].AddSpanCell(0, 0, fpSpread.Sheets[0].RowCount, fpSpread.Sheets[0].ColumnCount);
                fpSpread.Sheets[0].Cells[0, 0].Text = "No record found.";
                fpSpread.Sheets[1].AddSpanCell(3, 0, fpSpread.Sheets[0].RowCount, fpSpread.Sheets[0].ColumnCount);
                fpSpread.Sheets[1].Cells[3, 0].Text = "No record found.";
            }
        }

        /// <summary>
        /// Writes a share formula into destColumn for each row in the range startRow (included) to
        /// endRow (excluded). The A1 row in the formula is i + 1 because sheet rows are 0-based.
        /// For example, with startRow 40, endRow 43 and source label C, row 40 gets
        /// C41/SUM(C40:C43). The SUM range therefore runs from the header row down to the last data
        /// row.
        /// </summary>
        private void SetFormulaForPercent(int startRow, int srcColumn, int endRow, int destColumn)
        {
            string srcColumnName = fpSpread.Sheets[1].Columns[srcColumn].Label;
            for (int i = startRow; i < endRow; i++)
            {
                fpSpread.Sheets[1].Cells[i, destColumn].Formula = srcColumnName + (i + 1) + "/SUM(" + srcColumnName + startRow + ":" + srcColumnName + endRow + ")";
            }
            // Replaces the property-name header above the formula column.
            fpSpread.Sheets[1].Cells[startRow - 1, destColumn].Text = "Percentage";
            fpSpread.Sheets[1].Cells[startRow, destColumn, endRow, destColumn].CellType = _percentCellType;
            // Locks the formula cells so their values cannot be typed over.
            fpSpread.Sheets[1].Cells[startRow, destColumn, endRow, destColumn].Locked = true;
        }

        private void SetColor()
        {
            // Gives two alternating background shades to the Data sheet rows. Block title and
            // header rows override these with their own row colours.
            fpSpread.Sheets[1].AlternatingRows.Count = 2;
            fpSpread.Sheets[1].AlternatingRows[0].BackColor = Color.FromArgb(246, 246, 246);
            fpSpread.Sheets[1].AlternatingRows[1].BackColor = Color.FromArgb(228, 228, 228);
            // Rows 0 to 2 form the blue title band. The year label and combo cells in row 1 then
            // get their own lighter colours.
            fpSpread.Sheets[0].Rows[0, 2].BackColor = Color.FromArgb(30, 122, 197);
            fpSpread.Sheets[0].Rows[0, 2].ForeColor = Color.White;
            fpSpread.Sheets[0].Cells[1, 23, 1, 24].BackColor = Color.WhiteSmoke;
            fpSpread.Sheets[0].Cells[1, 23, 1, 24].ForeColor = Color.Black;
        }

        private void SetFont_Alignment_Text()
        {
            fpSpread.Sheets[0].Cells[0, 1].Text = "GC Sales Dashboard";
            // The title spans 3 rows by 20 columns from column 1. Freezing 3 rows keeps the title
            // and the year selector visible while scrolling.
            fpSpread.Sheets[0].AddSpanCell(0, 1, 3, 20);
            fpSpread.Sheets[0].FrozenRowCount = 3;
            fpSpread.Sheets[0].Cells[1, 21].Text = "Select Year : ";
            // The label spans columns 21 to 23 so that it ends right before the combo cell at
            // column 24.
            fpSpread.Sheets[0].AddSpanCell(1, 21, 1, 3);

            fpSpread.Font = new System.Drawing.Font("MS Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            fpSpread.Sheets[0].Rows[0].Font = new System.Drawing.Font("MS Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            fpSpread.Sheets[0].Cells[1, 21, 1, 25].Font = _columnHeaderFont;

            fpSpread.Sheets[0].Rows[0].HorizontalAlignment = CellHorizontalAlignment.Center;
            fpSpread.Sheets[0].Cells[1, 21].HorizontalAlignment = CellHorizontalAlignment.Right;
            fpSpread.Sheets[0].Cells[1, 24].HorizontalAlignment = CellHorizontalAlignment.Left;
            fpSpread.Sheets[0].Cells[1, 24].Border = new FarPoint.Win.LineBorder(Color.Black, 2);
            fpSpread.Sheets[0].Rows[2].HorizontalAlignment = CellHorizontalAlignment.Left;
            // Top alignment is applied to every row that exists at this point.
            fpSpread.Sheets[0].Rows[0, fpSpread.Sheets[0].Rows.Count - 1].VerticalAlignment = CellVerticalAlignment.Top;
            fpSpread.Sheets[0].Cells[1, 0].HorizontalAlignment = CellHorizontalAlignment.Right;
            fpSpread.Sheets[0].Columns[1, 2].HorizontalAlignment = CellHorizontalAlignment.Right;
        }

        /// <summary>
        /// Makes cell (1,24) a fixed-list combo of years. The list holds the current and previous
        /// year, plus the year before that except in December. For example, in month 5 the list has
        /// three years, newest first, and in month 12 it has two. The current year starts selected,
        /// and the cell is unlocked so it can still be used after sheet 0 is protected.
        /// </summary>
        private void SetCellType()
        {
            ComboBoxCellType comboBoxCell = new ComboBoxCellType();

            _year = new List<string>();
            _year.AddRange(new string[] { ((System.DateTime.Now).Year).ToString(), ((System.DateTime.Now.Year) - 1).ToString() });
            if (System.DateTime.Now.Month < 12) { _year.Add(((System.DateTime.Now).Year - 2).ToString()); }

            comboBoxCell.Items = _year.ToArray();
            fpSpread.Sheets[0].Cells[1, 24].CellType = comboBoxCell;
            _selectedYr = _year[0];
            // Not editable, so only items from the list can be picked. The change handler still
            // checks the value against _year.
            comboBoxCell.Editable = false;
            comboBoxCell.MaxDrop = 4;
            // Shows the current year, matching _selectedYr = _year[0].
            fpSpread.Sheets[0].Cells[1, 24].Text = ((System.DateTime.Now).Year).ToString();
            fpSpread.Sheets[0].Cells[1, 24].Locked = false;
            fpSpread.Sheets[0].AddSpanCell(1, 24, 1, 2);
        }

        private void SetColWidthRowHeight()
        {
            // The dashboard columns hold, in pairs, the trend sparklines, circle markers, names,
            // bullet charts and values placed by CreateSparklines. For example, columns 2, 3 and 4
            // hold the trend line, circle and name, and column 16 holds the customer name.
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
            // A default height of 22 for the body rows. SetBorder later sets several of these rows
            // to 10.
            fpSpread.Sheets[0].Rows[4, 50].Height = 22;
            fpSpread.Sheets[0].Rows[3].Height = 15;
            fpSpread.Sheets[0].Rows[21].Height = 10;
            fpSpread.Sheets[0].Rows[38].Height = 10;

            fpSpread.Sheets[1].Columns[0, 19].Width = 100;
            // Data columns 20 and 21 hold the Max formulas written by CreateSparklines. They are
            // one pixel wide, so they stay in place but are barely visible.
            fpSpread.Sheets[1].Columns[20, 21].Width = 1;
            fpSpread.Sheets[1].Columns[1].Width = 200;
        }

        private void ProtectSheetToEnterValue()
        {
            fpSpread.Sheets[0].Protect = true;
            // Locks everything from row 2 down across the sheet's current size. The combo cell in
            // row 1 was unlocked in SetCellType.
            fpSpread.Sheets[0].Cells[2, 0, fpSpread.Sheets[0].RowCount - 1, fpSpread.Sheets[0].ColumnCount - 1].Locked = true;
        }

        #endregion

        #region Bullet Chart

        /// <summary>
        /// Subtracts delta from each of R, G and B and clamps the result to the range 0 to 255, so
        /// a negative delta lightens the colour. The returned colour is opaque. Gray (128,128,128)
        /// with delta 100 gives (28,28,28), and with -100 it gives (228,228,228).
        /// </summary>
        private Color Darker(Color color, int delta)
        {
            int R = color.R - delta;
            int G = color.G - delta;
            int B = color.B - delta;

            if (R > 255) { R = 255; }
            if (R < 0) { R = 0; }

            if (G > 255) { G = 255; }
            if (G < 0) { G = 0; }

            if (B > 255) { B = 255; }
            if (B < 0) { B = 0; }

            return Color.FromArgb(R, G, B);
        }

        #region Build Sparklines

        /// <summary>
        /// Finds each list's Data rows with the same start (row 2) and the same count + 3 step as
        /// UpdateDataInSpread. It then places each list's visuals at a fixed spot on sheet 0: key
        /// metrics at row 9, product sales at row 27 and regions at row 44 in column 2. Customers
        /// by revenue go to row 9, company share to row 27 and customers by region to row 44 in
        /// column 15.
        /// </summary>
        private void BuildSparklines()
        {
            this._startCol = 0;
            this._startRow = 2;

            // Key metrics use target column 2, good 3, bad 4 and actual 5, with monthly trend
            // data. The unit index arguments are -1.
            CreateSparklines(this._productTargetList, this._startRow, 0, 9, 2, 2, 5, 3, 4, -1, -1, true,true,true,true, false, true);
            // Column 11 holds the value text that CreateSparklines writes at destCol + 9.
            fpSpread.Sheets[0].Cells[9, 11, 9 + this._productTargetList.Count, 11].CellType = _currencyCellType;

            _startRow += this._productTargetList.Count + 3;
            _startCol = 0;
            // Product sales pass target units in column 2 and actual units in column 3, with
            // isUnitPrinted set to true. Because of that flag, the value text shows actual units
            // rather than revenue.
            CreateSparklines(this._productSaleList, this._startRow, 0, 27, 2, 4, 5, -1, -1,2, 3,true,true,false,false, true,true);
            _startRow += this._productSaleList.Count + 3;

            _startCol = 0;
            CreateSparklines(this._regionalSaleList, this._startRow, 0, 44, 2, 2, 3, -1, -1, -1, -1, true, true, false, false, false,true);
            fpSpread.Sheets[0].Cells[44, 11, 44 + this._regionalSaleList.Count, 11].CellType = _currencyCellType;
            _startRow += this._regionalSaleList.Count + 3;

            _startCol = 0;
            CreateSparklines(this._customerSaleListByTopRevenue, this._startRow, 0, 9, 15, -1,3, 2, -1, -1, -1, false, true, true, false, false, false);
            // For customer lists the value text lands at destCol + 8, which is column 23.
            fpSpread.Sheets[0].Cells[9,23, 9 + this._customerSaleListByTopRevenue.Count, 23].CellType = _currencyCellType;
            _startRow += this._customerSaleListByTopRevenue.Count + 3;

            _startCol = 0;
            CreateSparklines(this._customerSaleListByTopRegion, this._startRow, 0, 44, 15, -1,3, 2, -1, -1, -1, false, true, true, false, false, false);
            fpSpread.Sheets[0].Cells[44, 23, 44 + this._customerSaleListByTopRegion.Count, 23].CellType = _currencyCellType;
            _startRow += this._customerSaleListByTopRegion.Count + 3;

            _startCol = 0;
            CreateSparklines(this._companyShareList, this._startRow, 0, 27, 15, -1,-1, 2, -1, -1, -1, false, false, true, false, false,false);
            // Company share values are percentages from the formula column, so this range uses the
            // percent type.
            fpSpread.Sheets[0].Cells[26, 23, 26 + this._companyShareList.Count, 23].CellType = _percentCellType;
        }

        /// <summary>
        /// First writes two Max formulas on the Data sheet at row srcRow: column 20 over the value
        /// columns and column 21 over the unit columns. Each column range is bounded by
        /// Extension.PositiveMin and Extension.Max of the given indices. The bullet sparklines read
        /// these cells as their scales. Then, for each item, it places the name, a bullet chart
        /// spanning 6 columns and a value cell spanning 2 columns. Lists with monthly data also get
        /// a line trend and a circle marker at their own offsets.
        /// </summary>
        private void CreateSparklines<T>(List<T> list, int srcRow, int srcCol, int destRow, int destCol, int targetColIndex = -1, int actualColIndex = -1, int goodColIndex = -1, int badcolIndex = -1, int targetUnitColIndex = -1, int actualUnitColIndex = -1,
            bool istargetShow = false, bool isActualShow = false, bool isGoodShow = false, bool isBadShow = false, bool isUnitPrinted = false, bool isArrayContains = false)
        {
            double doubleMax = 0;
            string cellLable = fpSpread.Sheets[1].Columns[Convert.ToInt32(Extension.PositiveMin(doubleMax, targetColIndex, badcolIndex, actualColIndex, goodColIndex))].Label;
            string lastcellLable = fpSpread.Sheets[1].Columns[Convert.ToInt32(Extension.Max(doubleMax, targetColIndex, badcolIndex, actualColIndex, goodColIndex))].Label;
            // The A1 rows run from srcRow, which is the header row, to srcRow + count, which is
            // the last data row. For key metrics with 4 items and columns 2 to 5, this gives
            // Max(C2:F6).
            fpSpread.Sheets[1].Cells[srcRow, 20].Formula = "Max(" + cellLable + srcRow + ":" + lastcellLable + (srcRow + list.Count) + ")";

            cellLable = fpSpread.Sheets[1].Columns[Convert.ToInt32(Extension.PositiveMin(doubleMax, targetUnitColIndex, actualUnitColIndex))].Label;
            lastcellLable = fpSpread.Sheets[1].Columns[Convert.ToInt32(Extension.Max(doubleMax, targetUnitColIndex, actualUnitColIndex))].Label;
            fpSpread.Sheets[1].Cells[srcRow, 21].Formula = "Max(" + cellLable + srcRow + ":" + lastcellLable + (srcRow + list.Count) + ")";
              
            for (int index = 0; index < list.Count; index++)
            {
                if (isArrayContains)
                {
                    // The monthly values start one column after the highest value index: column 6
                    // for both product lists and column 4 for regions, matching their colCount.
                    BindExcelSparklineInRow(index + srcRow, Convert.ToInt32(Extension.Max(doubleMax, targetColIndex, badcolIndex, actualColIndex, goodColIndex)) + 1, index + destRow, destCol);

                    // srcCol + 1 is the second Data column, shown as the item's name.
                    DisplayText(index + srcRow, srcCol + 1, index + destRow, destCol + 2);
                    fpSpread.Sheets[0].AddSpanCell(index + destRow, destCol + 3, 1, 6);
                    // srcRow is passed as the row of the Max cells, so every bullet in the block
                    // shares the same scale.
                    BindSparklineInRow(index + srcRow, srcCol - 1, index + destRow, destCol + 3,targetColIndex, actualColIndex, goodColIndex, badcolIndex,actualUnitColIndex,targetUnitColIndex, srcRow,istargetShow, isActualShow, isGoodShow, isBadShow,isUnitPrinted);

                    BindCircleSparklineInRow(index + srcRow, actualColIndex, index + destRow, destCol + 1,isUnitPrinted);

                    fpSpread.Sheets[0].AddSpanCell(index + destRow,destCol + 9,1,2);
                    // Shows units when isUnitPrinted is set. Otherwise it shows the actual value,
                    // falling back to the good column when there is no actual index.
                    DisplayText(index + srcRow, isUnitPrinted ? actualUnitColIndex : (actualColIndex > -1 ? actualColIndex : goodColIndex), index + destRow, destCol+9);
                }
                else
                {
                    DisplayText(index + srcRow, srcCol + 1, index + destRow, destCol + 1);
                    fpSpread.Sheets[0].AddSpanCell(index + destRow, destCol+2, 1, 6);
                    BindSparklineInRow(index + srcRow, srcCol - 1, index + destRow, destCol+2,targetColIndex, actualColIndex, goodColIndex, badcolIndex, actualUnitColIndex, targetUnitColIndex, srcRow,istargetShow, isActualShow, isGoodShow, isBadShow, isUnitPrinted);
                    fpSpread.Sheets[0].AddSpanCell(index + destRow, destCol+8, 1, 2);
                    // For company share, goodColIndex is raised by one so the value text reads the
                    // Percentage column (3) instead of column 2. It is lowered again so the next
                    // row's bullet still reads column 2.
                    if (list[0] is CompanyShare) { goodColIndex++; }
                    DisplayText(index + srcRow, actualColIndex > -1 ? actualColIndex : goodColIndex, index + destRow, destCol+8);
                    if (list[0] is CompanyShare) { goodColIndex--; }
                }
            }
        }

        /// <summary>
        /// Adds its own group with a red CircleSparkline to the active sheet. The sparkline reads
        /// the two Data cells ending at srcCol on the same row, using a 1-based A1 row, so srcRow 2
        /// and srcCol 5 give Data!E3:Data!F3.
        /// </summary>
        private void BindCircleSparklineInRow(int srcRow, int srcCol, int destRow, int destCol, bool isUnitPrinted)
        {

            ExcelSparklineGroup g = new ExcelSparklineGroup();
            ExcelSparklineSetting setting = new ExcelSparklineSetting();
            ExcelSparkline spark = new ExcelSparkline();   
            fpSpread.ActiveSheet.SparklineContainer.Add(g);
            g.Renderer = new CircleSparkline(Color.Red, isUnitPrinted);
            g.Setting = setting;
          
            string strCol = fpSpread.Sheets[1].Columns[srcCol - 1].Label;
            string endCol = fpSpread.Sheets[1].Columns[srcCol].Label;
            spark.Formula = "Data!" + strCol + (srcRow + 1) + ":Data!" + endCol + (srcRow + 1);
            spark.Column = destCol;
            spark.Row = destRow;
            g.Add(spark);
        }
        /// <summary>
        /// Adds a line sparkline over twelve Data cells from srcCol to srcCol + 11 on one row. For
        /// example, srcRow 2 and srcCol 6 give Data!G3:Data!R3.
        /// </summary>
        private void BindExcelSparklineInRow(int srcRow, int srcCol, int destRow, int destCol)
        {

            ExcelSparklineGroup g = new ExcelSparklineGroup();
            ExcelSparklineSetting setting = new ExcelSparklineSetting();
            ExcelSparkline spark = new ExcelSparkline();
            fpSpread.ActiveSheet.SparklineContainer.Add(g);
            g.Renderer = new LineSparklineRenderer();
            g.Setting = setting;
            string strCol = fpSpread.Sheets[1].Columns[srcCol].Label;
            string endCol = fpSpread.Sheets[1].Columns[srcCol + 11].Label;
            spark.Formula = "Data!" + strCol + (srcRow + 1) + ":Data!" + endCol + (srcRow + 1);
            setting.ShowNegative = true;
            spark.Column = destCol;
            spark.Row = destRow;
            g.Add(spark);
        }
        /// <summary>
        /// Builds single-cell Data ranges for each value role, using column 0 when an index is -1.
        /// The maximum values come from row maxUnitRevenueRowIndex, column 21 for units and column
        /// 20 for revenue. It creates one BulletChartSparkline at the destination cell and adds it
        /// to the shared _bullGroup.
        /// </summary>
        private void BindSparklineInRow(int srcRow, int srcCol, int destRow, int destCol,int targetColIndex = -1,int actualColIndex = -1, int goodColIndex = -1, int badcolIndex = -1,int actualUnitColIndex=-1,int targetUnitColIndex=-1,int maxUnitRevenueRowIndex = -1,bool istargetShow=false,bool isActualShow=false,bool isGoodShow=false, bool isBadShow=false, bool isUnitPrinted=false)
        {
            BulletChartSparklineSetting setting = new BulletChartSparklineSetting(Color.Gray);
            BulletChartSparklineGroup g = new BulletChartSparklineGroup();
            g.Setting = setting;
            SheetCellRange actualValue = new SheetCellRange(fpSpread.Sheets[1], srcRow, actualColIndex > -1 ? actualColIndex : 0, 1, 1);
            SheetCellRange goodValue = new SheetCellRange(fpSpread.Sheets[1], srcRow, goodColIndex > -1 ? goodColIndex : 0, 1, 1);
            SheetCellRange badValue = new SheetCellRange(fpSpread.Sheets[1], srcRow, badcolIndex > -1 ? badcolIndex : 0, 1, 1);
            SheetCellRange targetValue = new SheetCellRange(fpSpread.Sheets[1], srcRow, targetColIndex > -1 ? targetColIndex : 0, 1, 1);
            SheetCellRange actualUnitValue = new SheetCellRange(fpSpread.Sheets[1], srcRow, actualUnitColIndex > -1 ? actualUnitColIndex : 0, 1, 1);
            SheetCellRange targetUnitValue = new SheetCellRange(fpSpread.Sheets[1], srcRow, targetUnitColIndex > -1 ? targetUnitColIndex : 0, 1, 1);
            SheetCellRange maxUnitValue = new SheetCellRange(fpSpread.Sheets[1], maxUnitRevenueRowIndex > -1 ? maxUnitRevenueRowIndex : 0, 21, 1, 1);
            SheetCellRange maxRevenueValue = new SheetCellRange(fpSpread.Sheets[1], maxUnitRevenueRowIndex > -1 ? maxUnitRevenueRowIndex : 0, 20, 1, 1);

            BulletChartSparkline spark = new BulletChartSparkline(fpSpread.Sheets[0], destRow, destCol, actualValue, targetValue, goodValue, badValue, actualUnitValue, targetUnitValue,maxUnitValue,maxRevenueValue,istargetShow,isActualShow,isGoodShow,isBadShow,isUnitPrinted);
            // The shared group takes the setting from the first call and joins the container only
            // once.
            if(_bullGroup == null)
            {
                _bullGroup = new BulletChartSparklineGroup
                {
                    Setting = setting,
                };
                _bullGroup.Add(spark);
                fpSpread.ActiveSheet.SparklineContainer.Add(_bullGroup);
            }
            else
            {
                _bullGroup.Add(spark);
            }
        }

        /// <summary>
        /// Writes a formula on sheet 0 that mirrors one Data cell, using the 1-based row srcRow +
        /// 1. When the cell's text equals the company name compared in the formula, "Our Company"
        /// is shown instead.
        /// </summary>
        private void DisplayText(int srcRow, int srcCol, int destRow, int destCol)
        {
            string sourceCol = fpSpread.Sheets[1].Columns[srcCol].Label;
            fpSpread.Sheets[0].Cells[destRow, destCol].Formula = "IF(Data!" + sourceCol + (srcRow + 1) + " = \"GrapeCity\",\"Our Company\",Data!" + sourceCol + (srcRow + 1) + ")";
        }

        #endregion

        #region Create Border for Charts

        /// <summary>
        /// Draws five framed boxes on the dashboard. Each pair of side-by-side boxes uses the left
        /// list's count for its bottom row, so the pair ends on the same row. The bottom box spans
        /// columns 1 to 25 and grows with the number of customers by region.
        /// </summary>
        private void BuildBorderOfChart()
        {
            SetBorder(4, 1, 10 + _productTargetList.Count, 13);
            SetBorder(4, 15, 10 + _productTargetList.Count, 25);
            SetBorder(22, 1, 27 + _productSaleList.Count, 13);
            SetBorder(22, 15, 27 + _productSaleList.Count, 25);
            SetBorder(39, 1, 45 + _customerSaleListByTopRegion.Count, 25);

        }

        private void SetBorder(int startRow, int startCol, int endRow, int endCol)
        {
            // Gridlines are turned off on every call, so the boxes stand on a blank sheet.
            fpSpread.ActiveSheet.HorizontalGridLine = new GridLine(GridLineType.None);
            fpSpread.ActiveSheet.VerticalGridLine = new GridLine(GridLineType.None);
            // First gives the whole box a white 2-pixel outline on every cell, which hides lines
            // between inner cells.
            fpSpread.ActiveSheet.Cells[startRow, startCol, endRow, endCol].Border = new LineBorder(Color.White, 2, true, true, true, true);
            fpSpread.ActiveSheet.Cells[startRow, startCol, endRow, startCol].Border = new LineBorder(Color.Gainsboro, 1, true, false, false, false);
            fpSpread.ActiveSheet.Cells[startRow, startCol, startRow, endCol].Border = new LineBorder(Color.Gainsboro, 1, false, true, false, false);
            fpSpread.ActiveSheet.Cells[startRow, endCol, endRow, endCol].Border = new LineBorder(Color.Gainsboro, 1, false, false, true, false);
            fpSpread.ActiveSheet.Cells[endRow, startCol, endRow, endCol].Border = new LineBorder(Color.Gainsboro, 1, false, false, false, true);
            // Each side assignment above replaces the corner cells' border. Each corner is
            // therefore set again with both of its outer sides.
            fpSpread.ActiveSheet.Cells[startRow, startCol, startRow, startCol].Border = new LineBorder(Color.Gainsboro, 1, true, true, false, false);
            fpSpread.ActiveSheet.Cells[startRow, endCol, startRow, endCol].Border = new LineBorder(Color.Gainsboro, 1, false, true, true, false);
            fpSpread.ActiveSheet.Cells[endRow, endCol, endRow, endCol].Border = new LineBorder(Color.Gainsboro, 1, false, false, true, true);
            fpSpread.ActiveSheet.Cells[endRow, startCol, endRow, startCol].Border = new LineBorder(Color.Gainsboro, 1, true, false, false, true);
            // A gray underline below row startRow + 3, the column header row written by
            // SetChartHeader.
            fpSpread.ActiveSheet.Cells[startRow + 3, startCol + 1, startRow + 3, endCol - 1].Border = new LineBorder(Color.Gray, 1, false, false, false, true);
            // Rows startRow to startRow + 2 and startRow + 4 become 10 pixels high. The 3-row main
            // title and legend use the first three, and row startRow + 3 keeps its earlier height.
            fpSpread.ActiveSheet.Rows[startRow + 4].Height = 10;
            fpSpread.ActiveSheet.Rows[startRow].Height = 10;
            fpSpread.ActiveSheet.Rows[startRow + 1].Height = 10;
            fpSpread.ActiveSheet.Rows[startRow + 2].Height = 10;
        }

        #endregion

        #region Chart Header Layout

        /// <summary>
        /// Derives the legend colours from Gray with Darker: u is unchanged, v is darker, and w, x
        /// and y are lighter. It then writes a title with legend and a column header row at the top
        /// of each box. The column headers sit three rows below each title.
        /// </summary>
        private void SetHeardersInChart()
        {
            Color u = Darker(Color.Gray, 0);
               Color v = Darker(Color.Gray, 100);
               Color w = Darker(Color.Gray, -50);
               Color x = Darker(Color.Gray, -100);
                Color y= Darker(Color.Gray, -50);
               Color Datafontcolour = Color.FromArgb(176, 152, 116);
            // Key Metrics legend swatches sit in columns 5, 7, 9 and 11, each followed by its
            // label.
            SetChartMainHeader (4, 2, 5, 7, 9, 11, -1, "Key Metrics",_headerFont,_columnHeaderFont, u, v, w, x,y, Datafontcolour);
            SetChartHeader(7, 2, "Month Wise Trends,Product,Actual vs Target,Actual($)",_columnHeaderFont, Datafontcolour);

            SetChartMainHeader (4, 16, 21, 23, -1, -1, -1, "Top Customers", _headerFont, _columnHeaderFont, u, x, w, x, y, Datafontcolour);
            SetChartHeader(7, 16, "Customer,Actual vs Target,Actual($)",_columnHeaderFont, Datafontcolour);

            // The product sales legend passes column 9 as actualUnitColIndex, which gives it a
            // "Units" entry.
            SetChartMainHeader (22, 2, 7, 11, -1, -1, 9, "Product Sales", _headerFont, _columnHeaderFont, u, v, w, x, y, Datafontcolour);
            SetChartHeader(25, 2, "Month Wise Trends,Product,Revenue & Units vs Target,Unit",_columnHeaderFont, Datafontcolour);

            SetChartMainHeader (22, 16, -1, -1, -1, -1, -1, "Product Sales", _headerFont, _columnHeaderFont, u, v, w, x, y, Datafontcolour);
            SetChartHeader(25, 16, "Company,% of Total Market,%", _columnHeaderFont, Datafontcolour);

            SetChartMainHeader (39, 2, 9, 11, -1, -1, -1, "Revenue by Region", _headerFont, _columnHeaderFont, u, v, w, x, y, Datafontcolour);
            SetChartHeader(42, 2, "Month Wise Trends,Region,Actual vs Target,Actual($)",_columnHeaderFont, Datafontcolour);

            SetChartMainHeader (39, 16, 21, 23, -1, -1, -1, "Top Customer by Region", _headerFont, _columnHeaderFont, u, x, w, x, y, Datafontcolour);
            SetChartHeader(42, 16, "Customer,Actual vs Target,Actual($)",_columnHeaderFont, Datafontcolour);
        }

        /// <summary>
        /// Splits headerStr on commas and writes each label at StartCol, moving two columns each
        /// time. The bullet chart label is the third of four labels, or the second of three. It is
        /// instead written one column left, left-aligned, spanned over 6 columns, with a move of 6.
        /// For example, from column 2: labels land at 2, 4, then 5 to 10, then 11, matching
        /// CreateSparklines.
        /// </summary>
        private void SetChartHeader(int startRow, int StartCol, string headerStr,Font headerFont,Color foreColor)
        {
            string[] strings = headerStr.Split(',');
            CellHorizontalAlignment alignment = CellHorizontalAlignment.Center;
            foreach(string str in strings)
            {
                if ((strings.Count() > 3 && strings[2]==str)|| (strings.Count() == 3 && strings[1] == str))
                {
                    // alignment is never reset, so every label after the bullet chart label is
                    // also left-aligned.
                    alignment = CellHorizontalAlignment.Left;
                    fpSpread.Sheets[0].Cells[startRow, StartCol - 1].Text = str;
                    fpSpread.Sheets[0].Cells[startRow, StartCol - 1].HorizontalAlignment = alignment;
                    fpSpread.Sheets[0].Cells[startRow, StartCol - 1].Font= headerFont;
                    fpSpread.Sheets[0].Cells[startRow, StartCol - 1].ForeColor = foreColor;
                    fpSpread.Sheets[0].AddSpanCell(startRow, StartCol - 1, 1, 6);
                    StartCol = StartCol + 6;
                }
                else
                {
                    fpSpread.Sheets[0].Cells[startRow, StartCol].Text = str;
                    fpSpread.Sheets[0].Cells[startRow, StartCol].HorizontalAlignment = alignment;
                    fpSpread.Sheets[0].Cells[startRow, StartCol].Font = headerFont;
                    fpSpread.Sheets[0].Cells[startRow, StartCol].ForeColor = foreColor;
                    StartCol = StartCol + 2;
                }
            }
        }

        /// <summary>
        /// Writes the box title spanned 3 by 3 and styles the whole title row. For each legend
        /// index that is not -1, it colours a swatch cell in row startRow + 1 and puts its label in
        /// the next column, spanned over 3 rows.
        /// </summary>
        private void SetChartMainHeader(int startRow, int StartCol,int actualColIndex,int targetColIndex,int badColIndex,int goodColIndex,int actualUnitColIndex, string HeaderText,Font headerFont, Font subHeaderFont,Color actualColor,Color targetColor,Color badColor,Color goodColor,Color actualUnitColor,Color foreColor)
        {
            fpSpread.Sheets[0].Cells[startRow, StartCol].Text = HeaderText;
            fpSpread.Sheets[0].Cells[startRow, StartCol].ForeColor = foreColor;
            fpSpread.Sheets[0].Cells[startRow, StartCol].Font = headerFont;
            fpSpread.Sheets[0].AddSpanCell(startRow, StartCol, 3, 3);
            // Sets the row font after the title cell's font; the other legend labels in this row
            // take the smaller font.
            fpSpread.Sheets[0].Rows[startRow].Font = subHeaderFont;
            fpSpread.Sheets[0].Rows[startRow].HorizontalAlignment = CellHorizontalAlignment.Center;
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

        #endregion
        #endregion
        #endregion
    }
}
