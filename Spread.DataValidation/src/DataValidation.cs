/*
 * Builds a data-validation sample on three sheets: an introduction sheet whose cells carry whole
 * number, decimal, text length, list, date, time and custom rules; a Products sheet holding lookup
 * tables and named ranges; and an order form whose dropdowns and prices are driven by those names.
 * The constructor lays out the three sheets in turn. SetHeaderAndBoundary and SubHeaderStyling
 * style cell blocks, and AddValidationActions attaches input and error prompts to rules just added
 * on the introduction sheet. The button handlers act only on the introduction sheet's validations,
 * so the side panel holding them is shown only while that sheet is active.
 */
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using GrapeCity.Win.Spread.InputMan.CellType;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataValidationType = GrapeCity.Spreadsheet.DataValidationType;
using DataValidationErrorStyle = GrapeCity.Spreadsheet.DataValidationErrorStyle;
using DataValidationOperator = GrapeCity.Spreadsheet.DataValidationOperator;

namespace Spread.DataValidation
{
    public partial class DataValidation : Spread.Common.Features.Sample.BaseSampleControl
    {
        #region HeaderColors

        /// <summary>
        /// Header text and fill colors, applied by SetHeaderAndBoundary to the first row of each
        /// block.
        /// </summary>
        private Color _fclrHeader = Color.White;
        private Color _bclrHeader = Color.Purple;
        /// <summary>
        /// Fill for column-title rows, and for the row labels on the introduction sheet.
        /// </summary>
        private Color _subHeaderColor = Color.LightPink;
        /// <summary>
        /// Marks the cells that carry a validation rule, so the user can see where input is
        /// checked.
        /// </summary>
        private Color _validationColor = Color.LightGoldenrodYellow;
        private Font _fntHeader = new Font("Segoe UI", 10, FontStyle.Bold);
        /// <summary>
        /// One border instance, shared by every range that SetHeaderAndBoundary borders and by the
        /// order form's tax block.
        /// </summary>
        private FarPoint.Win.LineBorder _lineBorder = new FarPoint.Win.LineBorder(Color.Black);

        #endregion

        #region  Constructor

        public DataValidation()
        {
            InitializeComponent();
            this.Name = "Excel-compatible Data Validation";
            // The collapse handler relies on pnlControls sitting two parent levels inside a
            // SplitContainer; otherwise the `as` cast gives null.
            SplitContainer _container = this.pnlControls.Parent.Parent as SplitContainer;

            this.fpSpread.ActiveSheetChanged += new EventHandler((s, e) =>
            {
                // Sheet index 0 is the introduction sheet, the only sheet the panel's buttons act
                // on, so any other active sheet hides the panel.
                _container.Panel2Collapsed = (fpSpread.ActiveSheetIndex != 0) ? true : false;
            });

            #region Intro
            int row = 0;
            int col = 0;

            _sheetIntro.SetColumnWidth(-1, 120);
            _sheetIntro.SetRowHeight(-1, 18);
            // The block header takes rows 0–1 and 12 columns; the label/input pairs below it sit
            // in rows 3, 5 and 7, which are A4/B4, A6/B6 and A8/B8 in A1 terms.
            this.SetHeaderAndBoundary(_sheetIntro, row, col, 2, 12, 1, 1, "Whole Number Validations");
            _sheetIntro.Cells[row + 3, col].BackColor = _sheetIntro.Cells[row + 5, col].BackColor = _sheetIntro.Cells[row + 7, col].BackColor = _subHeaderColor;
            _sheetIntro.Cells[row + 3, col + 1].BackColor = _sheetIntro.Cells[row + 5, col + 1].BackColor = _sheetIntro.Cells[row + 7, col + 1].BackColor = _validationColor;
            _sheetIntro.Cells[row + 3, col].Text = "Between :";
            _sheetIntro.Cells[row + 3, col + 1].Value = 5;
            // The starting value 5 lies inside 1–9, so the cell begins valid.
            _sheetIntro.Cells[row + 3, col + 1].Validation.Add(DataValidationType.WholeNumber, DataValidationErrorStyle.Stop, DataValidationOperator.Between, "1", "9");
            AddValidationActions(row + 3, col + 1, 1, 1, true, string.Empty, string.Empty, true, "Whole Number Validator", "This cell accepts only whole numbers between 1 and 9.");
            _sheetIntro.Cells[row + 5, col].Text = "Less than or equal :";
            _sheetIntro.Cells[row + 5, col + 1].Value = 50;
            _sheetIntro.Cells[row + 5, col + 1].Validation.Add(DataValidationType.WholeNumber, DataValidationErrorStyle.Stop, DataValidationOperator.LessThanOrEqualTo, "100");
            AddValidationActions(row + 5, col + 1, 1, 1, true, string.Empty, string.Empty, true, "Whole Number Validator", "This cell accepts only whole numbers <=100");
            _sheetIntro.Cells[row + 7, col].Text = "Formula :";
            _sheetIntro.Cells[row + 7, col + 1].Value = 30;
            // B6 is the "less than or equal" cell above, holding 50, so this cell needs at least
            // 50/2 = 25; the starting value 30 passes, and it can fail later if B6 is raised.
            _sheetIntro.Cells[row + 7, col + 1].Validation.Add(DataValidationType.WholeNumber, DataValidationErrorStyle.Stop, DataValidationOperator.GreaterThanOrEqualTo, "=B6/2");
            AddValidationActions(row + 7, col + 1, 1, 1, true, string.Empty, string.Empty, true, "Whole Number Validator", "This cell accepts only whole numbers >= (B6)/2");

            // The second block starts at row 9; its titles land in row 12 and its five products in
            // rows 13–17, which are A1 rows 14–18. Later formulas refer to that range.
            row = row + 9;
            this.SetHeaderAndBoundary(_sheetIntro, row, col, 2, 12, 1, 1, "TextLength & Decimal Validations");
            this.SubHeaderStyling(_sheetIntro, row + 3, col, 6, 4, new int[] { 0, 2 });
            // Only the Total column is left blank in the data rows, because the formula below
            // fills it.
            _sheetIntro.SetClipValue(row + 3, col, 6, 4, "Product\tPrice\tTax\tTotal\nApple\t10\t0.05\nOrange\t20\t0.10\nCoconut\t35\t0.075\nPear\t30\t0.08\nGrape\t40\t0.09");
            _sheetIntro.Cells[row + 4, col + 1, row + 8, col + 1].CellType = new CurrencyCellType();
            _sheetIntro.Cells[row + 4, col + 2, row + 8, col + 2].CellType = new PercentCellType();
            _sheetIntro.Cells[row + 4, col + 3, row + 8, col + 3].CellType = new CurrencyCellType();
            // The relative formula is given to the whole range, so each row uses its own price and
            // tax; for Apple, 10 + 10 × 0.05 = 10.5.
            _sheetIntro.Cells[row + 4, col + 3, row + 8, col + 3].Formula = "$B14+$B14*$C14";
            _sheetIntro.Cells[row + 4, col, row + 8, col].Validation.Add(DataValidationType.TextLength, DataValidationErrorStyle.Stop, DataValidationOperator.LessThan, "15");
            AddValidationActions(row + 4, col, 5, 1, true, string.Empty, string.Empty, true, string.Empty, "Text Length <15 characters");
            // The bounds are fractions because the cells use a percent type; Coconut's 0.075
            // (7.5%) lies within them.
            _sheetIntro.Cells[row + 4, col + 2, row + 8, col + 2].Validation.Add(DataValidationType.Decimal, DataValidationErrorStyle.Stop, DataValidationOperator.Between, "0.01", "0.1");
            AddValidationActions(row + 4, col + 2, 5, 1, true, string.Empty, string.Empty, true, string.Empty, "Tax must be between 1% and 10%");

            // Third block: titles in row 22 and three entry rows 23–25, which are A1 rows 24–26.
            // Hence the $B24/$A24 references below.
            row = row + 10;
            this.SetHeaderAndBoundary(_sheetIntro, row, col, 2, 12, 1, 1, "List & Date Validations");
            this.SubHeaderStyling(_sheetIntro, row + 3, col, 4, 5, new int[] { 0, 1, 2 });
            _sheetIntro.SetClipValue(row + 3, col, 1, 5, "Product\tFrom Date\tTo Date\tUnits Sold\tTotal Amount");
            _sheetIntro.Cells[row + 4, col + 1, row + 6, col + 2].CellType = new DateTimeCellType();
            _sheetIntro.Cells[row + 4, col + 3, row + 6, col + 3].CellType = new CurrencyCellType();
            // The list comes from the product names of the block above (A14:A18), so the dropdown
            // offers Apple to Grape.
            _sheetIntro.Cells[row + 4, col, row + 6, col].Validation.Add(DataValidationType.List, DataValidationErrorStyle.Stop, DataValidationOperator.EqualTo, "=$A$14:$A$18");
            AddValidationActions(row + 4, col, 3, 1, true, string.Empty, string.Empty, true, string.Empty, string.Empty);
            _sheetIntro.Cells[row + 4, col + 1, row + 6, col + 1].Validation.Add(DataValidationType.Date, DataValidationErrorStyle.Stop, DataValidationOperator.Between, "=DATE(YEAR(NOW()),1,1)", "=TODAY()");
            AddValidationActions(row + 4, col + 1, 3, 1, true, string.Empty, string.Empty, true, string.Empty, "From Date must be between start & current date of current year");
            // The lower bound is the same row's From Date, so the To Date can't precede it.
            _sheetIntro.Cells[row + 4, col + 2, row + 6, col + 2].Validation.Add(DataValidationType.Date, DataValidationErrorStyle.Stop, DataValidationOperator.Between, "=$B24", "=TODAY()");
            AddValidationActions(row + 4, col + 2, 3, 1, true, string.Empty, string.Empty, true, string.Empty, "From Date must be between selected From Date & current date of current year");
            // Units equal the day count between the two dates times 3; from Jan 1 to Jan 11 gives
            // 10 × 3 = 30. Any empty input gives 0.
            _sheetIntro.Cells[row + 4, col + 3, row + 6, col + 3].Formula = "IF(OR($A24=\"\",$B24=\"\",$C24=\"\"), 0, DATEDIF($B24,$C24,\"D\")) * 3";
            // The lookup takes column 4 of the product table, the taxed total, and multiplies it
            // by units; Apple at 10.5 × 30 units gives 315.
            _sheetIntro.Cells[row + 4, col + 4, row + 6, col + 4].Formula = "IF(OR($A24=\"\",$D24=0),0,VLOOKUP($A24,$A$14:$D$18,4,FALSE)) * $D24";

            // Fourth block: titles in row 30 and data rows 31–35, which are A1 rows 32–36,
            // matching $A$32:$A$36 and the row-32 references below.
            row = row + 8;
            this.SetHeaderAndBoundary(_sheetIntro, row, col, 2, 12, 1, 1, "Time & Custom Validations");
            this.SubHeaderStyling(_sheetIntro, row + 3, col, 6, 6, new int[] { 0, 2, 3, 4 });
            _sheetIntro.SetClip(row + 3, col, 6, 6, "ID\tName\tEmail\tEntry Time\tExit Time\tWork Duration\n1\tEmily\tEmily@company.example\n2\tSarah\tSarah@company.example\n3\tLily\tLily@company.example\n4\tAnna\tAnna@company.example\n5\tDaisy\tDaisy@company.example");
            // Replaces the default fields so the entry and exit columns edit as two-digit
            // hours:minutes:seconds.
            GcTimeSpanCellType _workHoursCellType = new GcTimeSpanCellType();
            _workHoursCellType.Fields.Clear();
            _workHoursCellType.Fields.AddRange(new TimeSpanFieldCollectionInfo { new GrapeCity.Win.Spread.InputMan.CellType.Fields.TimeSpanHourFieldInfo(2),
                                                                                 new GrapeCity.Win.Spread.InputMan.CellType.Fields.TimeSpanLiteralFieldInfo(":"),
                                                                                 new GrapeCity.Win.Spread.InputMan.CellType.Fields.TimeSpanMinuteFieldInfo(2),
                                                                                 new GrapeCity.Win.Spread.InputMan.CellType.Fields.TimeSpanLiteralFieldInfo(":"),
                                                                                 new GrapeCity.Win.Spread.InputMan.CellType.Fields.TimeSpanSecondFieldInfo(2) });
            _sheetIntro.Cells[row + 4, col + 3, row + 8, col + 4].CellType = _workHoursCellType;
            _sheetIntro.Cells[row + 4, col + 3, row + 8, col + 3].Validation.Add(DataValidationType.Time, DataValidationErrorStyle.Stop, DataValidationOperator.Between, "=TIME(8,0,0)", "=TIME(17,0,0)");
            AddValidationActions(row + 4, col + 3, 5, 1, true, string.Empty, string.Empty, true, string.Empty, "Entry time must be between 8Am and 5PM");
            // The lower bound is the same row's entry time, so exit can't precede entry and must
            // still fall by 17:00.
            _sheetIntro.Cells[row + 4, col + 4, row + 8, col + 4].Validation.Add(DataValidationType.Time, DataValidationErrorStyle.Stop, DataValidationOperator.Between, "=$D32", "=TIME(17,0,0)");
            AddValidationActions(row + 4, col + 4, 5, 1, true, string.Empty, string.Empty, true, string.Empty, "Exit time must be between Entry Time and 5PM");
            _sheetIntro.Cells[row + 4, col + 5, row + 8, col + 5].CellType = new DateTimeCellType() { DateTimeFormat = DateTimeFormat.TimeOfDay };
            // Duration is exit minus entry, shown as a time of day; it is 0 while either time is
            // missing.
            _sheetIntro.Cells[row + 4, col + 5, row + 8, col + 5].Formula = "IF(OR($D32=\"\", $E32=\"\"),0, $E32-$D32)";
            // FIND returns a position only when "@" is present, so ISNUMBER is true exactly then,
            // and any address lacking "@" is rejected.
            _sheetIntro.Cells[row + 4, col + 2, row + 8, col + 2].Validation.Add(DataValidationType.Custom, DataValidationErrorStyle.Stop, DataValidationOperator.Between, "=ISNUMBER(FIND(\"@\",C32))");
            AddValidationActions(row + 4, col + 2, 5, 1, true, string.Empty, string.Empty, true, string.Empty, "Email must have a format of abc@xyz.");
            // A count of 1 means the row's ID appears once in A32:A36; entering a duplicate makes
            // the count 2 and the entry is rejected.
            _sheetIntro.Cells[row + 4, col, row + 8, col].Validation.Add(DataValidationType.Custom, DataValidationErrorStyle.Stop, DataValidationOperator.Between, "=COUNTIF($A$32:$A$36, $A32)=1");
            AddValidationActions(row + 4, col, 5, 1, true, string.Empty, string.Empty, true, string.Empty, "Values should be unique in the cell range $A$32:$A$36");
            #endregion

            #region Products
            row = 0;
            col = 0;

            _sheetProducts.Rows[row].Height = 25;
            // Category header in A1, with a border over A1:A3; the two category names below must
            // match the names Marker and Pen defined further down.
            this.SetHeaderAndBoundary(_sheetProducts, row, col, 1, 1, 3, 1);
            _sheetProducts.SetClip(row, col, 3, 1, "Category\nMarker\nPen");
            // The Markers header spans C1:D1, and the border covers the five-row, two-column table
            // C1:D5 of names and prices.
            this.SetHeaderAndBoundary(_sheetProducts, row, col + 2, 1, 2, 5, 2);
            _sheetProducts.SetClip(row, col + 2, 5, 1, "Markers\nGold\nPermanent\nSilver\nWhite paint");
            _sheetProducts.SetClip(row + 1, col + 3, 4, 1, "4.29\n1.49\n3.99\n3.99");
            this.SetHeaderAndBoundary(_sheetProducts, row, col + 5, 1, 2, 10, 2);
            _sheetProducts.SetClip(row, col + 5, 10, 1, "Pens\nFlexgrip highlighter\nGripper ball\nRetractable\nroundedge stick pens\nRubber grip\nRubberstik\nStainless steel ballpoint"
                                                      + "\nStick pen\nTwist erase pencil");
            _sheetProducts.SetClip(row + 1, col + 6, 9, 1, "1.49\n1.29\n4.99\n1.2\n0.95\n0.69\n9.99\n0.59\n6.49");
            _sheetProducts.Cells[row + 1, col + 3, row + 4, col + 3].CellType = new CurrencyCellType();
            _sheetProducts.Cells[row + 1, col + 6, row + 9, col + 6].CellType = new CurrencyCellType();
            // Categories lists the two category names. Marker and Pen list each category's items,
            // so INDIRECT on a category cell yields its item list. MarkerPrice and PenPrice are
            // the two-column name/price tables used with VLOOKUP.
            _sheetProducts.AddCustomName("Categories", "Products!$A$2:$A$3");
            _sheetProducts.AddCustomName("Marker", "Products!$C$2:$C$5");
            _sheetProducts.AddCustomName("MarkerPrice", "Products!$C$2:$D$5");
            _sheetProducts.AddCustomName("Pen", "Products!$F$2:$F$10");
            _sheetProducts.AddCustomName("PenPrice", "Products!$F$2:$G$10");
            #endregion

            #region OrderForm
            // The order form is offset to start at B3.
            row = 2;
            col = 1;

            _sheetOrderForm.SetRowHeight(-1, 20);
            _sheetOrderForm.Rows[row].Height = 30f;
            this.SetHeaderAndBoundary(_sheetOrderForm, row, col, 1, 4, 1, 1);
            _sheetOrderForm.Cells[row, col].Text = "Order Form";
            this.SetHeaderAndBoundary(_sheetOrderForm, row, col + 4, 1, 1, 1, 1);
            _sheetOrderForm.Cells[row, col + 4].Formula = "TODAY()";
            _sheetOrderForm.Cells[row, col + 4].CellType = new DateTimeCellType();
            // Column titles go in row 4 (B5:F5), and the border covers B5:F13: the title row plus
            // eight order lines.
            this.SetHeaderAndBoundary(_sheetOrderForm, row + 2, col, 1, 1, 9, 5);
            _sheetOrderForm.SetClip(row + 2, col, 1, 5, "Category\tDescription\tUnit Cost\tUnits\tTotal Cost");
            // Warning style lets the user keep an entry that is not in the list after confirming,
            // unlike the Stop style used on the introduction sheet.
            _sheetOrderForm.Validations.Add(row + 3, col, row + 10, col, DataValidationType.List, DataValidationErrorStyle.Warning, DataValidationOperator.EqualTo, "=Categories", null);
            // B6 is relative, so each row's description list follows its own category; with B6 =
            // "Pen", row 6 offers Products!$F$2:$F$10.
            _sheetOrderForm.Validations.Add(row + 3, col + 1, row + 10, col + 1, DataValidationType.List, DataValidationErrorStyle.Warning, DataValidationOperator.EqualTo, "=INDIRECT(B6)", null);
            // The category name plus "Price" selects the matching price table, and column 2
            // returns the price; for Marker and Gold that is 4.29.
            _sheetOrderForm.Cells[row + 3, col + 2, row + 10, col + 2].Formula = "IF(C6=\"\",\"\",VLOOKUP(C6,INDIRECT(B6&\"Price\"),2,FALSE))";
            _sheetOrderForm.Cells[row + 3, col + 4, row + 10, col + 4].Formula = "IF(C6=\"\",\"\",D6*E6)";
            _sheetOrderForm.Cells[row + 3, col + 2, row + 10, col + 2].CellType = new CurrencyCellType();
            // This range runs one row further than the formulas, so the Sub Total cell F14 also
            // gets the currency format.
            _sheetOrderForm.Cells[row + 3, col + 4, row + 11, col + 4].CellType = new CurrencyCellType();
            // Each line defaults to 10 units, so Gold gives 4.29 × 10 = 42.90.
            _sheetOrderForm.Cells[row + 3, col + 3, row + 10, col + 3].Value = 10;
            this.SetHeaderAndBoundary(_sheetOrderForm, row + 11, col, 1, 4, 1, 1);
            _sheetOrderForm.Cells[row + 11, col].Text = "Sub Total:";
            this.SetHeaderAndBoundary(_sheetOrderForm, row + 11, col + 4, 1, 1, 1, 1);
            _sheetOrderForm.Cells[row + 11, col + 4].Formula = "SUM(F6:F13)";
            _sheetOrderForm.Cells[row + 14, col + 2, row + 15, col + 4].Border = _lineBorder;
            _sheetOrderForm.Cells[row + 14, col + 2].CellType = new CheckBoxCellType() { TextTrue = "PST", TextFalse = "PST" };
            _sheetOrderForm.Cells[row + 15, col + 2].CellType = new CheckBoxCellType() { TextTrue = "GST", TextFalse = "GST" };
            _sheetOrderForm.Cells[row + 14, col + 3].CellType = new PercentCellType();
            _sheetOrderForm.Cells[row + 14, col + 3].Value = 0.08;
            _sheetOrderForm.Cells[row + 15, col + 3].CellType = new PercentCellType();
            _sheetOrderForm.Cells[row + 15, col + 3].Value = 0.07;
            // The checkbox in D17 counts as 1 when ticked and 0 when not, so PST is added only
            // when ticked; a subtotal of 42.90 gives 42.90 × 0.08 = 3.432.
            _sheetOrderForm.Cells[row + 14, col + 4].Formula = "D17*F14*E17";
            _sheetOrderForm.Cells[row + 15, col + 4].Formula = "D18*F14*E18";
            this.SetHeaderAndBoundary(_sheetOrderForm, row + 16, col + 2, 1, 2, 1, 1);
            this.SetHeaderAndBoundary(_sheetOrderForm, row + 16, col + 4, 1, 1, 1, 1);
            _sheetOrderForm.Cells[row + 16, col + 2].Text = "Total:";
            // Grand total in F19 is the subtotal plus both optional taxes.
            _sheetOrderForm.Cells[row + 16, col + 4].Formula = "F14+F17+F18";
            _sheetOrderForm.Cells[row + 14, col + 4, row + 17, col + 4].CellType = new CurrencyCellType();
            #endregion
        }

        #endregion

        #region Methods

        /// <summary>
        /// Spans the top-left cell over rowSpan × colSpan, gives the header look only to the first
        /// row of a rowCount × colCount block, borders the whole block and sets its columns to 120
        /// wide. It writes header into the top-left cell, empty by default, so callers set that
        /// cell's text after calling it.
        /// </summary>
        private void SetHeaderAndBoundary(SheetView sheet, int row, int col, int rowSpan = 1, int colSpan = 1, int rowCount = 1, int colCount = 1, string header = "")
        {
            sheet.Cells[row, col].ColumnSpan = colSpan;
            sheet.Cells[row, col].RowSpan = rowSpan;
            sheet.Cells[row, col, row, col + colCount - 1].BackColor = _bclrHeader;
            sheet.Cells[row, col, row, col + colCount - 1].ForeColor = _fclrHeader;
            sheet.Cells[row, col, row, col + colCount - 1].VerticalAlignment = CellVerticalAlignment.Center;
            sheet.Cells[row, col, row, col + colCount - 1].Font = _fntHeader;
            sheet.Cells[row, col, row + rowCount - 1, col + colCount - 1].Border = _lineBorder;
            sheet.Cells[row, col].Value = header;
            sheet.Columns[col, col + colCount - 1].Width = 120;
        }

        /// <summary>
        /// Fills the first row with the sub-header color and the data rows of the listed columns
        /// with the validation color. The entries of colsWithValidation are used as absolute column
        /// numbers, not offsets from col; every call here passes col 0.
        /// </summary>
        private void SubHeaderStyling(SheetView sheet, int row, int col, int rowCount, int colCount, params int[] colsWithValidation)
        {
            sheet.Cells[row, col, row, col + colCount - 1].BackColor = _subHeaderColor;
            sheet.Cells[row, col, row + rowCount - 1, col + colCount - 1].Border = new FarPoint.Win.LineBorder(Color.Black);
            foreach (int columnIndex in colsWithValidation)
            {
                sheet.Cells[row + 1, columnIndex, row + rowCount - 1, columnIndex].BackColor = _validationColor;
            }
        }

        #endregion

        #region Actions

        private void _bAddValidation_Click(object sender, EventArgs e)
        {
            // Opens the control's data validation dialog, owned by the hosting form.
            this.fpSpread.ShowDataValidationForm(this.ParentForm, true);
        }

        private void _bClearValidation_Click(object sender, EventArgs e)
        {
            // Only the first selection is used; its row/column counts are turned into inclusive
            // end indexes, so selecting B4 alone clears (3,1)–(3,1).
            FarPoint.Win.Spread.Model.CellRange _cr = _sheetIntro.GetSelection(0);
            _sheetIntro.Validations.Clear(_cr.Row, _cr.Column, _cr.Row + _cr.RowCount - 1, _cr.Column + _cr.ColumnCount - 1);
            // Circles are removed and redrawn so that only cells still failing a remaining rule
            // stay marked.
            _sheetIntro.Validations.ClearCircles();
            _sheetIntro.Validations.CircleInvalid();
        }

        private void _bClearAllValidations_Click(object sender, EventArgs e)
        {
            // Removes every rule on the introduction sheet, so its circles are cleared as well.
            _sheetIntro.Validations.Clear();
            _sheetIntro.Validations.ClearCircles();
        }

        private void _bCircleInvalid_Click(object sender, EventArgs e)
        {
            _sheetIntro.Validations.CircleInvalid();
        }

        private void _bRemoveCircles_Click(object sender, EventArgs e)
        {
            _sheetIntro.Validations.ClearCircles();
        }

        /// <summary>
        /// Always targets _sheetIntro and is called right after the Validation.Add for the same
        /// range, setting prompt properties on the rule just added. Flags left false and empty
        /// strings leave the matching properties untouched.
        /// </summary>
        private void AddValidationActions(int row, int col, int rowCount, int colCount, bool showErr = false, string errTitle = "", string errMsg = "", bool showInput = false, string inputTitle = "", string inputMsg = "")
        {
            // Inclusive end indexes: row 13 with rowCount 5 ends at row 17.
            int _r = row + rowCount - 1;
            int _c = col + colCount - 1;
            if (showErr)
            {
                _sheetIntro.Cells[row, col, _r, _c].Validation.ShowError = showErr;
                if (string.Empty != errTitle) { _sheetIntro.Cells[row, col, _r, _c].Validation.ErrorTitle = errTitle; }
                if (string.Empty != errMsg) { _sheetIntro.Cells[row, col, _r, _c].Validation.ErrorMessage = errMsg; }
            }
            if (showInput)
            {
                _sheetIntro.Cells[row, col, _r, _c].Validation.ShowInput = showInput;
                if (string.Empty != inputTitle) { _sheetIntro.Cells[row, col, _r, _c].Validation.InputTitle = inputTitle; }
                if (string.Empty != inputMsg) { _sheetIntro.Cells[row, col, _r, _c].Validation.InputMessage = inputMsg; }
            }
        }
        #endregion
    }
}
